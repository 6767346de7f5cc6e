/*
 * Base buff that holds the config bean and the owning actor. onEnter sets an end time and attaches
 * the configured effect, and onLevel destroys that effect. Subclass overrides keep isUse and the
 * effect in step only by calling the base versions.
 */
using UnityEngine;
using Data.Beans;
using Data;

public class Buff
{

    public int buffId { get; private set; }       // buff编号
    protected t_buffBean mBean;       // 配置数据
    protected float totalTime;
    protected Actor mActor;
    protected System.Action<Buff> removeCallback;
    protected BuffType buffType;
    protected object mParam;

    public Buff(Actor user, t_buffBean bean)
    {
        mBean = bean;
        mActor = user;
        // The bean's type code is cast straight to BuffType, so its numbers have to match the
        // enum's values.
        buffType = (BuffType)bean.t_buff_type_code;
        buffId = bean.t_id;
    }

    public void setParm(object obj)
    {
        mParam = obj;
    }

    public bool isUse = false;

    public virtual void onEnter()
    {
        isUse = true;
        // t_buff_time is in milliseconds, so 3000 sets the end time 3 s after the current
        // Time.time. resetBuff recomputes it the same way from the current time.
        totalTime = mBean.t_buff_time / 1000f + Time.time;
        playBuffEffect();
    }

    public void resetBuff()
    {
        totalTime = mBean.t_buff_time / 1000f + Time.time;
    }

    public virtual void Update()
    {

    }

    public virtual void RemoveBuff()
    {
        // The callback runs before onLevel, so a listener still sees isUse true and the effect
        // still attached.
        if (removeCallback != null)
        {
            removeCallback(this);
        }
        onLevel();
    }

    public virtual void onLevel()
    {
        isUse = false;
        destroyBuffEffect();
    }

    public BuffType getBuffType()
    {
        return buffType;
    }

    public virtual void creatObj()
    {

    }
    //播放buff特效
    protected virtual void playBuffEffect()
    {
        int effectId = mBean.t_buff_effectId;
        // An effect id of 0 means no effect, and effect then stays null.
        if (effectId == 0)
        { return; }
        effect = EffectCreatorManager.Singleton.CreateEffectToTarget(effectId, mActor.TransformExt);
    }

    protected virtual void destroyBuffEffect()
    {
        // Unity's bool check also treats an effect that was already destroyed as missing.
        if (!effect)
        {
            return;
        }
        Res.Singleton.destroy(effect, true);
    }


    protected GameObject effect;
}
