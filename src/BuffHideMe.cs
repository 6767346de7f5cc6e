using Data.Beans;

/// <summary>
/// Makes the hero invisible to the others for its time: its model and health bar are hidden on
/// every client but its own player's.
/// </summary>
public class BuffHideMe : BuffPlayEffect
{
    public BuffHideMe(Actor user, t_buffBean bean) : base(user, bean)
    {
    }

    public override void onEnter()
    {
        base.onEnter();
        show(false);
    }

    public override void onLevel()
    {
        base.onLevel();
        show(true);
    }

    private void show(bool visible)
    {
        if (mActor.getActorId() == PlayerInfo.Singleton.roleId)
            return;
        if (mActor.getShowObj != null)
            mActor.getShowObj.SetActive(visible);
        if (mActor.mHpBar != null)
            mActor.mHpBar.SetActive(visible);
    }
}
