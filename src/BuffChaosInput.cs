using Data.Beans;

/// <summary>
/// Confuses the hero for its time: the joystick works the other way round (Actor.isBeChaos).
/// </summary>
public class BuffChaosInput : BuffPlayEffect
{
    public BuffChaosInput(Actor user, t_buffBean bean) : base(user, bean)
    {
    }

    public override void onEnter()
    {
        base.onEnter();
        mActor.isBeChaos = true;
    }

    public override void onLevel()
    {
        base.onLevel();
        mActor.isBeChaos = false;
    }
}
