using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

/// <summary>
/// One skill of a hero (t_skill row). ReqUseSkill asks the server; its ResUseSkill reply comes back
/// through SkillManager.UseSkill as the parameter of Use, which puts the hero in the Skill state
/// (unless StartUseSkillState says no) and plays the skill's action and effect. A skill that moves
/// along the reply's movePos ends with that move (the subclass calls UseEnd); any other ends once
/// its sing time (t_SingTime ms) has passed, checked each frame by Updata. UseEnd returns the hero
/// from the Skill state to Idle and calls the end callback given to Use.
/// The skill's effect is the t_resources row with the skill's id, its hit effect the effect model
/// "Skill/ID_hit".
/// </summary>
public class Skill
{
    public t_skillBean mSkillBean { get; private set; }
    public int skillId { get; private set; }
    public SkillType skillType { get; private set; }
    public bool canStop = true;

    protected Actor mActor;
    protected object mParam;

    private Action<Skill> mUseEnd;
    private bool mIsUse;
    private float mEndTime = -1;
    private GameObject mEffect;

    public Skill(Actor user, t_skillBean bean)
    {
        mActor = user;
        mSkillBean = bean;
        skillId = bean.t_id;
        skillType = (SkillType)bean.t_skill_type;
    }

    public void setParm(object obj)
    {
        mParam = obj;
    }

    public bool IsUse()
    {
        return mIsUse;
    }

    /// <summary>
    /// Sends ReqUseSkill from the hero's cell centre position and direction, with the positions the
    /// skill predicts (GetMovePos); nothing is sent while the hero cannot act or lacks the mana.
    /// </summary>
    public void ReqUseSkill()
    {
        ActorPlayer player = mActor as ActorPlayer;
        if (player != null && !player.isCanMove())
            return;
        if (mActor.getProperty(ActorPropertyType.MP) < mSkillBean.t_cost_mp)
            return;
        ActroMoveDir dir = mActor.GetCurDir();
        Message.Vec3 startPos = MapManager.Singleton.PositionToServerPoint(mActor.TransformExt.position);
        SingletonTemplate<FightService>.Singleton.reqUseSkill(skillId, new Message.Vec3 { x = dir.x, y = 0, z = dir.z }, startPos, GetMovePos());
    }

    public virtual void Use(Action<Skill> useEnd = null)
    {
        mIsUse = true;
        mUseEnd = useEnd;
        Message.ResUseSkill res = mParam as Message.ResUseSkill;
        bool moves = res != null && res.movePos.Count > 0;
        mEndTime = moves ? -1 : Time.time + mSkillBean.t_SingTime / 1000f;
        if (StartUseSkillState())
            mActor.changeState(ActorState.Skill, this);
        playAction();
        playEffect();
    }

    public virtual void Updata()
    {
        if (mIsUse && mEndTime >= 0 && Time.time >= mEndTime)
            UseEnd();
    }

    public virtual void UseEnd()
    {
        if (!mIsUse)
            return;
        mIsUse = false;
        mEndTime = -1;
        if (mActor.getCurState() == ActorState.Skill)
            mActor.changeState(ActorState.Idle);
        Action<Skill> callback = mUseEnd;
        mUseEnd = null;
        if (callback != null)
            callback(this);
    }

    public void Stop()
    {
        UseEnd();
    }

    /// <summary>
    /// Whether using the skill puts the hero in the Skill state.
    /// </summary>
    protected virtual bool StartUseSkillState()
    {
        return true;
    }

    /// <summary>
    /// Positions (server cells) the skill will move through, sent with the request; none here.
    /// </summary>
    protected virtual List<Message.Vec3> GetMovePos()
    {
        return null;
    }

    /// <summary>
    /// Puts the hero where and as the server says the skill starts.
    /// </summary>
    protected void ResetPosition(Message.Vec3 startPos, Message.Vec3 dir)
    {
        if (startPos != null)
            mActor.TransformExt.position = MapManager.Singleton.ServerPointToPosition(startPos);
        if (dir != null)
            mActor.setDirection(new ActroMoveDir(dir.x, dir.z));
    }

    protected void playAction()
    {
        if (mActor.HeroAnim != null)
            mActor.HeroAnim.Play(mActor.getActionId(ActorAction.Entry), 1f, false);
    }

    protected void playEffect()
    {
        DestroyEffect();
        mEffect = EffectCreatorManager.Singleton.CreateEffectToTarget(skillId, mActor.TransformExt);
    }

    protected void playeGethitEffect(Vector3 pos)
    {
        Res.Singleton.InstantiateEffcet("Skill/" + skillId + "_hit", pos);
    }

    protected void DestroyEffect()
    {
        if (mEffect)
            Res.Singleton.destroy(mEffect);
        mEffect = null;
    }
}
