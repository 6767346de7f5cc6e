/*
 * Connects the direction joystick to the main player. Init caches the player and opens either the
 * static or the dynamic joystick window if it is not already open. SetDirection reverses the
 * vector while the player isBeChaos and passes it on to JoystickManager. Update is called by
 * JoystickConsole each frame while a direction is held, and puts the player into the Move state
 * when allowed.
 */
using UnityEngine;

public class DirJoysticManager : SingletonTemplate<DirJoysticManager>
{
    ActorPlayer mPlayer;

    public void Init(bool isStatic = true)
    {
        mPlayer = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
        if (isStatic)
        {
            if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowJoystick))
                SingletonTemplate<WindowManager>.Singleton.openRoot(WinNames.WindowJoystick, null, UILayout.Center, UILayer.Popup);
        }
        else
        {
            if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowJoystickDynamic))
                SingletonTemplate<WindowManager>.Singleton.openRoot(WinNames.WindowJoystickDynamic, null, UILayout.Center, UILayer.Popup);
        }
    }

    public void SetDirection(Vector3 dir)
    {
        if (mPlayer == null)
        {
            mPlayer = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
        }

        // Before a player exists the direction is passed on as it is.
        if (mPlayer != null && mPlayer.isBeChaos)
        {
            dir *= -1;
        }
        SingletonTemplate<JoystickManager>.Singleton.SetDirection(dir);

    }

    void Move()
    {
        if (mPlayer.getCurrentState() != ActorState.Move)
        {
            mPlayer.changeState(ActorState.Move);
        }
    }

    public void Update()
    {
        // Update does not fetch the player itself; it relies on Init or SetDirection having filled
        // mPlayer.
        if (mPlayer == null || mPlayer.getShowObj == null || !mPlayer.isCanMove())
            return;

        if (mPlayer.getCurrentState() == ActorState.Move)
            return;
        // A hurt player is not switched to Move; this is checked again on every frame while the
        // direction is held.
        if (mPlayer.IsHurt())
            return;
        Move();
    }
}
