using Data.Beans;
using UnityEngine;

/// <summary>
/// Leaves its effect object on the map where the hero stood when it started (instead of on the
/// hero), for its time.
/// </summary>
public class BuffCreatObj : BuffPlayEffect
{
    public BuffCreatObj(Actor user, t_buffBean bean) : base(user, bean)
    {
    }

    protected override void playBuffEffect()
    {
        creatObj();
    }

    public override void creatObj()
    {
        if (mBean.t_buff_effectId == 0)
            return;
        effect = Res.Singleton.InstantiateEffcet(mBean.t_buff_effectId);
        if (effect != null)
            effect.transform.position = mActor.TransformExt.position;
    }
}
