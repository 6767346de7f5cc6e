/*
 * Floating state for an actor. On entry it plays the floating animation and tweens the actor, over
 * 0.2 seconds, to the position MapExpand.MapNormalized returns. The first entry and the first
 * leave of each instance each dispatch GUIDE_MACTHSTEP once.
 */
using Data.Beans;
using DG.Tweening;
using UnityEngine;


public class HurtFloatingState : ActorBaseState
{
    private bool fristHurt = true;

    public HurtFloatingState()
    { }

    /// <summary>
    /// This flag is independent of fristHurt, so the leave event fires once per instance however
    /// often the state is re-entered.
    /// </summary>
    private bool leavefristHurt = true;
    public override void onEnter(object obj = null)
    {
        SetAnimationName(ActorAction.FloatingDuring);

        PlayAnimation(1);
        mOwner.TransformExt.DOMove(MapExpand.MapNormalized(mOwner.TransformExt.position), 0.2f);
        if (fristHurt)
            GED.Inst.ED.dispatchEvent((uint)ENGDEvent.GUIDE_MACTHSTEP); //通知ai
        fristHurt = false;
    }

    public override void onUpdate()
    {
        base.onUpdate();
    }

    public override void onLeave(int stateID)
    {
        base.onLeave(stateID);
        if (leavefristHurt)
            GED.Inst.ED.dispatchEvent((uint)ENGDEvent.GUIDE_MACTHSTEP); //通知ai
        leavefristHurt = false;
    }

    public override int getStateId()
    {
        return (int)eActorAction.Floating;
    }

}
