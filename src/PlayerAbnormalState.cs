/// <summary>
/// Controlled by a buff (BuffPlayAction): the hero plays its hurt action and cannot act until the
/// buff ends and returns it to Idle.
/// </summary>
public class PlayerAbnormalState : ActorBaseState
{
    public override void onEnter(object obj = null)
    {
        base.onEnter(obj);
        SetAnimationName(ActorAction.Hurt);
        PlayAnimation();
    }
}
