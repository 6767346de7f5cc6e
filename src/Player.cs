/*
 * ActorPlayer drives a player character through a StateMatchine whose states are registered during
 * initialize, after which it enters Idle. Game events such as being hit, saved or floated turn
 * into state changes, and every change is ignored once IsFightOver is set, which also stops
 * per-frame state updates. The state classes share ActorBaseState, which plays an owner action
 * animation and attaches the action's configured effect, destroying it when the state is left.
 * ActroMoveDir is a small x/z direction pair compared by exact float equality.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActorPlayer : Actor
{
    protected StateMatchine<ActorPlayer> mbabyState;
	public int Profession{ get; protected set; }
	public int HeadId{ get; protected set; }
    public ActorPlayer(int templateId, ActorType actorType, ActorCamp camp, long actorId = 0)
        : base(templateId, actorType, camp, actorId)
    {
        mbabyState = new StateMatchine<ActorPlayer>(this);
        // The returned object is not kept by this class.
        Res.Singleton.InstantiateModel("heroMask");
    }

    public override bool initialize(ActorParam instanceData)
    {
        base.initialize(instanceData);
        // States must be registered before the first changeState, which is why Idle is entered
        // only after this.
        registerAllState();
        changeState(ActorState.Idle);
        return true;
    }

    public override void ChangeShowObj(GameObject obj)
    {
        base.ChangeShowObj(obj);
        // Base replaces the HP bar first; the camera is then pointed at the new show object.
        CameraManager.Singleton.init(mShowObj.transform);
    }
    public override ActorState getCurState()
    {
        return (ActorState) mbabyState.getCurrentState();
    }

    public override void reBuildActor()
    {
        base.reBuildActor();
        // Property deltas are cleared before returning to Idle.
        changeState(ActorState.Idle);
    }

    public virtual void DestroyHpBar()
    {
        if (mHpBar != null)
        {
            Res.Singleton.destroy(mHpBar);
        }
    }

    //player属性初始化
    protected virtual void resetBaseProperty()
    {

    }

    protected virtual void setBuffList()
    {
    }

    public override void stopMove(Vector3 pos)
    {
        base.stopMove(pos);
        // A moving player drops to Idle, then is placed at pos in every case.
        if (getCurState() == ActorState.Move)
        {
            changeState(ActorState.Idle);
        }
        moveTo(pos);
    }

    public override void fixedUpdate()
    {
        base.fixedUpdate();
        if (mbabyState != null)
            mbabyState.fixedUpdate();
    }

    public override void lateUpdate()
    {
        // Unlike fixedUpdate, base lateUpdate is not called.
        if (mbabyState != null)
            mbabyState.lateUpdate();
    }

    public override void update()
    {
        base.update();
        // Base still ticks buffs and skills after the fight ends; only the state machine stops.
        if (!IsFightOver && mbabyState != null)
            mbabyState.update();
    }

    public void registerAllState()
    {
        // Each ActorState value maps to one state instance, keyed by the enum's int value.
        registerState(ActorState.Idle, new PlayerIdleState());
        registerState(ActorState.Move, new PlayerMoveState());
        registerState(ActorState.Floating, new HurtFloatingState());
        registerState(ActorState.Dead, new PlayerDeadState());
        registerState(ActorState.Hurt, new PlayerHurtState());
        registerState(ActorState.Skill, new PlayerSkillState());
        registerState(ActorState.BeControl, new PlayerAbnormalState());
        registerState(ActorState.Revive,new PlayerReviveState());
    }

    public void registerState(ActorState stateType, State<ActorPlayer> state)
    {
        mbabyState.registerState((int) stateType, state);
    }

    public bool isStateOf(ActorState state)
    {
        if (getCurrentState() != state)
            return false;
        return true;
    }

    public bool isHaveState(ActorState state)
    {
        return mbabyState.isExist(state);
    }
    /// <summary>
    /// Same check as isHaveState.
    /// </summary>
    public bool isExistState(ActorState state)
    {
        return mbabyState.isExist(state);
    }
    public ActorState getCurrentState()
    {
        return (ActorState)mbabyState.getCurrentState();
    }

    public override void changeState(ActorState state, object obj = null)
    {
        // Once IsFightOver is set every request is dropped, so the current state stays as it is.
        if(!IsFightOver)
            mbabyState.changeState((int)state, obj);
    }

    public StateMatchine<ActorPlayer> getStateMachine()
    {
        return mbabyState;
    }

    public bool IsHurt()
    {
        return getCurrentState() == ActorState.Hurt;
    }

    public bool isCanMove()
    {
        // Only Idle and Move allow movement; every other state blocks it.
        switch(getCurrentState())
        {
            case ActorState.Idle:

                return true;
            case ActorState.Move:
                return true;
            default:
                return false;
        }
    }

    public override void PopoAttack(bool isFloating, float x, float y)
    {
        base.PopoAttack(isFloating, x, y);
        // Floating is not re-entered when already active, so its onEnter is not repeated.
        if (isFloating && getCurState() != ActorState.Floating)
        {
            changeState(ActorState.Floating);
        }
    }

    public override void BeSaved()
    {
        base.BeSaved();
        changeState(ActorState.Idle);
    }


    public override void BeAttact(Vector3 targetPos)
    {
        base.BeAttact(targetPos);
        // The attacker's position travels to the Hurt state as its argument.
        changeState(ActorState.Hurt, targetPos);
    }

    public void NoticePorpertyMax(int type)
    {
        // type is cast straight to BattleMaxTips.Type, so callers must pass a value of that enum.
        BattleMaxTips.Singleton.Add((BattleMaxTips.Type)type, mMountPoint);
    }

}

public class ActorBaseState : State<ActorPlayer>
{
    /// <summary>
    /// Set by SetAnimationName and read by PlayAnimation, so SetAnimationName must run first.
    /// </summary>
    protected int actionId;

    protected GameObject obj_effect;
    public override void onEnter(object obj = null)
    {


    }

    public override void onUpdate()
    {
    }

    public override void onLeave(int stateID)
    {
        // Any action effect created by PlayAnimation is destroyed whenever the state is left.
        if (obj_effect)
            Res.Singleton.destroy(obj_effect);
    }

    public override int getStateId()
    {
        // -1 is not an ActorState value; the subclasses return their own.
        return -1;
    }

    public override void onFixedUpdate()
    {
    }

    public override void onLateUpdate()
    {
    }

    protected void SetAnimationName(ActorAction action)
    {
        actionId = mOwner.getActionId(action);
    }

    protected void PlayAnimation(float speed = 1)
    {
        mOwner.HeroAnim.Play(actionId, speed, true);
        Data.Beans.t_actionBean actionBean = BeanFactory.getActionBean(actionId);
        // No effect is made when the action has no table row or its effect id is 0; the animation
        // still plays.
        if (actionBean == null)
        {
            return;
        }

        if(actionBean.t_action_effect == 0)
        {
            return;
        }
        // The previous effect is destroyed first, so each state instance holds at most one effect.
        if (obj_effect)
            Res.Singleton.destroy(obj_effect);
        obj_effect = SingletonBehaviourTemp<EffectCreatorManager>.Singleton.CreateEffectToTarget(actionBean.t_action_effect, mOwner.TransformExt);
    }
}

public class ActorDeadState : ActorBaseState
{
    public override void onEnter(object obj = null)
    {
        // obj is not forwarded, which the empty base onEnter does not need.
        base.onEnter();
    }

    public override int getStateId()
    {
        return (int)ActorState.Dead;
    }

    public override void onLeave(int stateID)
    {
        base.onLeave(stateID);
    }
}

public class ActorHurtState : ActorBaseState
{
    Dictionary<ActorAction,HurtBaseState> mHurtState;
    ActorPlayer mOwen;

    public override void onEnter(object obj = null)
    {
        // Caches the owner on every entry.
        mOwen = getOwner();
    }

    public override void onUpdate()
    {
        base.onUpdate();
    }

    public override int getStateId()
    {
        return (int)ActorState.Hurt;
    }

    public override void onLeave(int stateID)
    {
        base.onLeave(stateID);
    }
}

public class ActorIdleState : ActorBaseState
{
    public override void onEnter(object obj=null)
    {
        base.onEnter(obj);
    }
    public override int getStateId()
    {
        return (int)ActorState.Idle;
    }
}

public class ActorMoveState : ActorBaseState
{
    public override int getStateId()
    {
        return (int)ActorState.Move;
    }
}

public class ActroMoveDir
{
    public float x;
    public float z;

    private ActroMoveDir()
    {

    }

    public ActroMoveDir(float x,float z)
    {
        this.x = x;
        this.z = z;
    }

    public bool Equals(ActroMoveDir dir)
    {
        // Exact float comparison; dir must not be null.
        return dir.x == x && dir.z == z;
    }

    public bool Equals(float x,float z)
    {
        return this.x == x && this.z == z;
    }

    public static ActroMoveDir Copy(ActroMoveDir dir)
    {
        // Uses the private constructor to build an independent copy.
        return new ActroMoveDir()
        {
            x = dir.x,
            z = dir.z
        };
    }

    /// <summary>
    /// Returns a new instance on each read, so callers may change it freely.
    /// </summary>
    public static ActroMoveDir zero { get { return new ActroMoveDir(0,0); } }

    public override string ToString()
    {
        return "x:" + x + ",z:" + z;
    }
}
