using Data.Beans;
using UnityEngine;

/// <summary>
/// Golden body (the server keeps the hero unharmed): shows its effect on the hero for its time.
/// </summary>
public class BuffGoldBody : Buff
{
    public BuffGoldBody(Actor user, t_buffBean bean) : base(user, bean)
    {
    }

    public override void Update()
    {
        base.Update();
        if (isUse && Time.time >= totalTime)
            mActor.buffManager.RemoveBuff(buffId);
    }
}
