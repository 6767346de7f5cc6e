/*
 * Hurt states for an ActorPlayer. setOwner must run before enterHurt, which stamps the start time
 * in milliseconds; updateHurt then runs each tick, and leaveHurt resets the stamp. HurtComaState
 * adds a stun effect at the owner's mount point. Once the elapsed time exceeds mDuringTime, it
 * switches the owner to Idle. Leaving recycles the effect and clears the duration.
 */
using Data.Beans;

public abstract class HurtBaseState
{
    protected ActorPlayer mOwner;
    protected long mHurtTimes;
    protected UnityEngine.Vector3 mDirection;
    public abstract int getPriority();
    protected HurtBaseState()
    { }

    public void setOwner(ActorPlayer owner)
    {
        mOwner = owner;
    }

    public virtual void enterHurt(t_skillBean bean, Actor actor)
    {
        mHurtTimes = TimeUtils.currentMilliseconds(false);
    }

    private float mV0;
    private float mDuring;
    private float mS;
    private float mA;

    public virtual void updateHurt()
    {
        if (mDuring > 0)
        {
            // This is a fixed step of about 1/60 s, and the displacement is s = v0*dt + a*dt²/2;
            // for example, v0 = 6 and a = 0 move the owner 0.1 units along mDirection per call.
            float dt = 0.016667f;
            mDuring -= dt;
            float s = mV0 * dt + 0.5f * mA * dt * dt;
            UnityEngine.Vector3 nextPos = mOwner.TransformExt.position + s * mDirection;
            mOwner.TranslateTo(nextPos);
        }
    }

    public virtual void leaveHurt()
    {
        mHurtTimes = 0;
    }
}

public class HurtComaState : HurtBaseState
{
    private bool mComa;
    private int mDuringTime;
    UnityEngine.GameObject mEffect;
    public HurtComaState()
    { }

    public override void enterHurt(t_skillBean bean, Actor actor)
    {
        base.enterHurt(bean, actor);
        mComa = true;
        // The null check keeps a repeated enterHurt from spawning a second effect while one is
        // still held.
        if (mEffect == null && mOwner.getMountPoint() != null)
        {
            mEffect = Res.Inst.InstantiateEffcet("Buff/Buff_xuanyun", mOwner.getMountPoint().position);
        }
    }

    public override void updateHurt()
    {
        base.updateHurt();

        if (mComa && TimeUtils.currentMilliseconds(false) - mHurtTimes > mDuringTime)
        {
            mOwner.changeState(ActorState.Idle);
            mComa = false;
        }
    }

    public override void leaveHurt()
    {
        base.leaveHurt();
        mDuringTime = 0;
        if (mEffect != null)
        {
            (mEffect).recycle();
            mEffect = null;
        }
    }

    public override int getPriority()
    {
        return 102;
    }

}
