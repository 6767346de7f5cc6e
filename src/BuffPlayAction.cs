using Data.Beans;

/// <summary>
/// Takes control of the hero for its time: the hero is held in the BeControl state, and back in
/// Idle when the buff ends.
/// </summary>
public class BuffPlayAction : BuffPlayEffect
{
    public BuffPlayAction(Actor user, t_buffBean bean) : base(user, bean)
    {
    }

    public override void onEnter()
    {
        base.onEnter();
        mActor.changeState(ActorState.BeControl);
    }

    public override void onLevel()
    {
        base.onLevel();
        if (mActor.getCurState() == ActorState.BeControl)
            mActor.changeState(ActorState.Idle);
    }
}
