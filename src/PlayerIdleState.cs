using UnityEngine;

/// <summary>
/// Standing still. The local player's hero starts moving as soon as the joystick is held.
/// </summary>
public class PlayerIdleState : ActorBaseState
{
    public override void onEnter(object obj = null)
    {
        base.onEnter(obj);
        SetAnimationName(ActorAction.Idle);
        PlayAnimation();
    }

    public override void onUpdate()
    {
        if (mOwner.getActorId() != PlayerInfo.Singleton.roleId)
            return;
        if (SingletonTemplate<JoystickManager>.Singleton.MoveDirection != Vector3.zero)
            mOwner.changeState(ActorState.Move);
    }
}
