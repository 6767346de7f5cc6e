using DG.Tweening;
using UnityEngine;

/// <summary>
/// Hit and pushed: the payload is the scene position the hero is knocked to, reached at the
/// hero's speed while the hurt action plays; then Idle.
/// </summary>
public class PlayerHurtState : ActorBaseState
{
    private bool mDone;

    public override void onEnter(object obj = null)
    {
        base.onEnter(obj);
        SetAnimationName(ActorAction.Hurt);
        PlayAnimation();
        mDone = true;
        if (!(obj is Vector3))
            return;
        Vector3 target = (Vector3)obj;
        Transform t = mOwner.TransformExt;
        float distance = Vector3.Distance(t.position, target);
        if (distance <= 0 || mOwner.mSpeed <= 0)
        {
            t.position = target;
            return;
        }
        mDone = false;
        t.DOKill(true);
        t.DOMove(target, distance / mOwner.mSpeed).OnComplete(() => { mDone = true; });
    }

    public override void onUpdate()
    {
        if (mDone)
            mOwner.changeState(ActorState.Idle);
    }
}
