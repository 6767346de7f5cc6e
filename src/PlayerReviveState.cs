using UnityEngine;

/// <summary>
/// Back from death (ResRelive): the model shows again, the revive action plays for REVIVE_TIME
/// seconds of game time, then the hero is Idle.
/// </summary>
public class PlayerReviveState : ActorBaseState
{
    public const float REVIVE_TIME = 1f;
    private float mEndTime;

    public override void onEnter(object obj = null)
    {
        base.onEnter(obj);
        if (mOwner.getShowObj != null)
            mOwner.getShowObj.SetActive(true);
        SetAnimationName(ActorAction.Revive);
        PlayAnimation();
        mEndTime = Time.time + REVIVE_TIME;
    }

    public override void onUpdate()
    {
        if (Time.time >= mEndTime)
            mOwner.changeState(ActorState.Idle);
    }
}
