/*
 * Minimal actor for a plain visual effect: every lifecycle hook is empty except destoryMe, which
 * destroys the show object through Res.
 */
using UnityEngine;

//最简单的特效
public class EffectBase : ActorBase
{
    public EffectBase(int templateId, ActorType actorType, ActorCamp camp, long actorId = 0)
        : base(templateId, actorType, camp, actorId)
    {
    }

    public override void destoryMe()
    {
        if (mShowObj)
        {
            Res.Singleton.destroy(mShowObj, true);
        }
    }

    public override void fixedUpdate()
    {
    }

    public override bool initialize(ActorParam instanceData)
    {
        return true;
    }

    /// <summary>
    /// Always reports not dead, so being dead never ends this actor's life.
    /// </summary>
    public override bool isDead()
    {
        return false;
    }

    public override void killMe()
    {
    }

    public override void lateUpdate()
    {
    }

    public override void selfKill()
    {
    }

    public override void update()
    {
    }

}
