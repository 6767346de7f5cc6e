using Data.Beans;
using UnityEngine;

/// <summary>
/// Shows its effect on the hero for its time (t_buff_time ms of game time), then removes itself;
/// the other timed buffs build on it.
/// </summary>
public class BuffPlayEffect : Buff
{
    public BuffPlayEffect(Actor user, t_buffBean bean) : base(user, bean)
    {
    }

    public override void Update()
    {
        base.Update();
        if (isUse && Time.time >= totalTime)
            mActor.buffManager.RemoveBuff(buffId);
    }
}
