/// <summary>
/// Caught in a blast: the hero plays its death action; with the destroy payload (true) its model is
/// hidden as well. For the local player the revive countdown (WindowDeathPrompts) opens and the
/// camera turns grey until the hero leaves this state.
/// </summary>
public class PlayerDeadState : ActorBaseState
{
    public override void onEnter(object obj = null)
    {
        base.onEnter(obj);
        SetAnimationName(ActorAction.Die);
        PlayAnimation();
        if (obj is bool && (bool)obj && mOwner.getShowObj != null)
            mOwner.getShowObj.SetActive(false);
        if (isMainPlayer())
        {
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowDeathPrompts);
            CameraManager.Singleton.SetGray(mOwner.getShowObj);
        }
    }

    public override void onLeave(int stateID)
    {
        base.onLeave(stateID);
        if (isMainPlayer())
        {
            SingletonTemplate<WindowManager>.Singleton.close(WinNames.WindowDeathPrompts);
            CameraManager.Singleton.ResetGray();
        }
    }

    private bool isMainPlayer()
    {
        return mOwner.getActorId() == PlayerInfo.Singleton.roleId;
    }
}
