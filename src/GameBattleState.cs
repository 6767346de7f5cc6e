/*
 * Runs the battle. On entry it turns the canvas scaler on, opens the battling window as root
 * unless it is already open, initialises the joystick, shows the guide window while the player's
 * guide is not over, and dispatches LEVEL_OVER and GUIDE_MACTHSTEP. Each frame it updates actors,
 * players and the joystick, and players also get fixed updates. Leaving turns the scaler off,
 * clears and destroys the player and actor managers, clears BattingData, destroys the joystick and
 * map managers, starts a fixed background track and forces a garbage collection.
 */
using System;
using UnityEngine;
using System.Collections;
using Message;

public class GameBattleState : GameBaseState
{
    private Hashtable data;

    public override void onEnter(object obj)
    {
        base.onEnter(obj);
        SingletonTemplate<WindowManager>.Singleton.SetCanvasScaler(true);
        // When obj is null, data keeps the Hashtable from the previous entry, and that table is
        // what the battling window receives.
        if (obj != null)
            data = obj as Hashtable;
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowBattling))
            SingletonTemplate<WindowManager>.Singleton.openRoot(WinNames.WindowBattling, data, UILayout.Center, UILayer.HUD);
        InitJoystick();
        if (!SingletonTemplate<PlayerInfo>.Singleton.guideOver)
        {
            if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowGuide))
                SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowGuide, null, UILayout.Center, UILayer.Guide);
        }
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(EventDefine.LEVEL_OVER, null);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent((uint)ENGDEvent.GUIDE_MACTHSTEP, null);
    }

    public override void onUpdate()
    {
        base.onUpdate();
        SingletonTemplate<ActorManager>.Singleton.update();
        SingletonTemplate<PlayerManager>.Singleton.update();
        SingletonTemplate<JoystickManager>.Singleton.update();
    }

    public override void onFixedUpdate()
    {
        base.onFixedUpdate();
        SingletonTemplate<PlayerManager>.Singleton.fixedUpdate();
    }


    public override void onLeave(int stateID)
    {
        base.onLeave(stateID);
        // An exception skips every teardown step after the one that threw, and only its message is
        // logged; it does not propagate.
        try
        {
            SingletonTemplate<WindowManager>.Singleton.SetCanvasScaler(false);
            SingletonTemplate<PlayerManager>.Singleton.clear();
            SingletonTemplate<PlayerManager>.Singleton.Destroy();
            SingletonTemplate<ActorManager>.Singleton.clear();
            SingletonTemplate<ActorManager>.Singleton.Destroy();
            BattingData.Clear();
            SingletonTemplate<JoystickManager>.Singleton.Destroy();
            SingletonTemplate<MapManager>.Singleton.Destroy();
            SingletonBehaviour<AudioManager>.Singleton.playBgmVoice(10001); 

            GC.Collect();
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        } 
    }

    private void InitJoystick()
    {
        SingletonTemplate<JoystickManager>.Singleton.Init();
    }

}
