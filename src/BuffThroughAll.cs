using Data.Beans;

/// <summary>
/// Lets the hero walk through bombs and obstacles (all but move type 2) for its time.
/// </summary>
public class BuffThroughAll : BuffPlayEffect
{
    public BuffThroughAll(Actor user, t_buffBean bean) : base(user, bean)
    {
    }

    public override void onEnter()
    {
        base.onEnter();
        mActor.buffManager.SetBuffThroughType(BuffThroughTypeConfig.THROUGH_ALL);
    }

    public override void onLevel()
    {
        base.onLevel();
        mActor.buffManager.SetBuffThroughType(BuffThroughTypeConfig.NOT_THROUGH);
    }
}
