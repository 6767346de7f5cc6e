using UnityEngine;

/// <summary>
/// Walking in the hero's direction. The local player's hero follows the joystick: a new direction
/// is sent as ReqMove (position and direction in server cells), a released joystick sends
/// ReqStopMove and ends in Idle. Other heroes keep walking until the server stops them.
/// </summary>
public class PlayerMoveState : ActorBaseState
{
    private bool mSent;

    public override void onEnter(object obj = null)
    {
        base.onEnter(obj);
        mSent = false;
        SetAnimationName(ActorAction.Run);
        PlayAnimation(mOwner.GetAnimationSpeed());
    }

    public override void onUpdate()
    {
        if (mOwner.getActorId() == PlayerInfo.Singleton.roleId && !followJoystick())
            return;
        mOwner.move();
    }

    /// <summary>
    /// False when the joystick is released and the hero has stopped.
    /// </summary>
    private bool followJoystick()
    {
        MapManager map = SingletonTemplate<MapManager>.Singleton;
        Vector3 input = SingletonTemplate<JoystickManager>.Singleton.MoveDirection;
        if (input == Vector3.zero)
        {
            SingletonTemplate<FightService>.Singleton.reqStopMove(map.PositionToServerPoint(mOwner.TransformExt.position));
            mOwner.changeState(ActorState.Idle);
            return false;
        }
        ActroMoveDir dir = new ActroMoveDir(input.x, input.z);
        if (!mSent || !dir.Equals(mOwner.GetCurDir()))
        {
            mSent = true;
            mOwner.setDirection(dir);
            SingletonTemplate<FightService>.Singleton.reqActorMove(map.PositionToServerPoint(mOwner.TransformExt.position),
                new Message.Vec3 { x = input.x, y = 0, z = input.z });
        }
        return true;
    }
}
