using System.Collections;
using UnityEngine;

/// <summary>
/// A full-scene window: entered with the table that WindowManager.openFullScene builds, whose "ui"
/// names the window and "param" is handed to it.
/// </summary>
public class GameUISceneState : GameBaseState
{
    string mWindowName;

    public override void onEnter(object obj)
    {
        base.onEnter(obj);
        Hashtable ht = obj as Hashtable;
        mWindowName = ht.HashToString("ui");
        object param = ht.ContainsKey("param") ? ht["param"] : null;
        SingletonTemplate<WindowManager>.Singleton.openRoot(mWindowName, param, UILayout.Center, UILayer.HUD);
    }

    public override void onLeave(int stateID)
    {
        base.onLeave(stateID);
        SingletonTemplate<WindowManager>.Singleton.close(mWindowName);
    }
}
