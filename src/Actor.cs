/*
 * Actor layers per-character game state on AngelaBaby: a property manager, a buff manager, a skill
 * manager, an HP bar object and grid-aware movement. The constructor builds the property and buff
 * managers, initialize then creates the skill manager and registers two skills, and each update
 * ticks base, buffs, then skills. Server data arrives through setBasePropertyFormService, which
 * writes properties and binds the HP bar, so the bar must already exist from ChangeShowObj.
 * Movement asks MapManager whether the current direction is passable, and when it is blocked
 * CheckSidesway slides the actor along a neighbouring grid row or column. The state hooks here are
 * empty and take effect through subclass overrides.
 */
using UnityEngine;

public class Actor : AngelaBaby
{
	//Actor组件
	//角色属性管理
	//角色状态管理
	//角色技能管理
	//角色出生，销毁管理
	//角色自定义逻辑
	//角色动作管理
	public SkillManager skillManager;
	public GameObject mHpBar;

    private const string prefabName = "HpBarShow";
    public ActorPropertyManager mPropertyManager { get; private set; }
    /// <summary>
    /// ClientID, IsLoseConnect and isBeChaos are only stored here; IsFightOver is read by
    /// ActorPlayer to stop state updates and state changes.
    /// </summary>
    public int ClientID;
    public bool IsLoseConnect;
    public bool IsFightOver;
    public bool isBeChaos;
	public enum AttackFailedReason
	{
		No,
		SystemError,
		UnregisterSkill,
		NoEnoughMP,
		NotCoolDown,
		WrongAction,
        Silence,
	}

    /// <summary>
    /// Starts at 1 until setLevel or setBasePropertyFormService writes a new level.
    /// </summary>
    private int mLevel = 1;
    /// <summary>
    /// Scratch point that Sidesway fills in place; CheckSidesway declares its own local of the same
    /// name instead.
    /// </summary>
    private Message.Vec3 curPos = new Message.Vec3();
    public int Level
    {
        get
        {
            return mLevel;
        }

        set
        {
            mLevel = value;
        }
    }

    public BuffManager buffManager { get; private set; }
    public long MaxHP
    {
        get { return getProperty(ActorPropertyType.MaxHP); }
    }

    public long MaxMP
    {
        get { return getProperty(ActorPropertyType.MaxMP); }
    }

    /// <summary>
    /// Only the property and buff managers are made here; the skill manager waits for initialize,
    /// so update must not run before initialize.
    /// </summary>
    public Actor(int templateId, ActorType actorType, ActorCamp camp, long actorId = 0)
        : base(templateId, actorType, camp, actorId)
    {
        mPropertyManager = new ActorPropertyManager();
        buffManager = new BuffManager(this);
    }

    public override bool initialize(ActorParam instanceData)
    {
		base.initialize (instanceData);
        // Runs after base initialization and creates the skillManager that update ticks every
        // frame.
        registerSkills();
        return true;
    }

    /// <summary>
    /// Managers are cleared before the base teardown, and the HP bar is destroyed immediately
    /// rather than at the end of the frame.
    /// </summary>
    public override void destoryMe()
    {
        if (mPropertyManager != null)
            mPropertyManager.clear();
        if (buffManager != null)
            buffManager.Clear();
        if (mHpBar)
            GameObject.DestroyImmediate(mHpBar);
        base.destoryMe();
    }

    public override void update()
    {
        base.update();
        // Buffs tick before skills each frame.
        buffManager.Update();
        skillManager.Update();
    }

    public override bool isDead()
    {
        // Reports false unconditionally; death is expressed by changing to the Dead state instead.
        return false;
    }

    protected virtual void registerSkills()
    {
		// An existing skillManager is kept, so a subclass may create one before calling this; only
		// the hero table's first and second skill ids are registered.
		if(skillManager == null)
        	skillManager = new SkillManager(this);

        Data.Beans.t_heroBean hBean = BeanFactory.getHeroBean(mTemplateId);
		skillManager.RegisterSkill(hBean.t_skill1_ID);
		skillManager.RegisterSkill(hBean.t_skill2_ID);
    }

    protected virtual void CreateHpBar()
    {
        if (mHpBar == null)
        {
            mHpBar = Res.Singleton.InstantiateModel(prefabName);
            if (mHpBar == null)
            {
                Logger.err("血条:HpBarShow生成失败");
                return;
            }

            // A new bar is parked at world point (10000, 10000, 0) when created.
            mHpBar.transform.position = new Vector3(10000, 10000, 0);
            // The local player's bar gets a distinct name when this actor's id matches
            // PlayerInfo's role id.
            if (getActorId() == PlayerInfo.Singleton.roleId)
                mHpBar.name = "selfHpBar";
        }
    }

    public override void ChangeShowObj(GameObject obj)
    {
        base.ChangeShowObj(obj);
        if (mHpBar)
        {
            // Unity's overloaded equality reports a destroyed object as null, so CreateHpBar's
            // null check passes and a fresh bar is built for the new show object.
            GameObject.DestroyImmediate(mHpBar);
        }
        CreateHpBar();
    }

    public float getDistanceWith(Transform trans)
    {
        // Distance on the ground plane only; height differences are ignored.
        return Tools.distanceIgnoreY(trans.position, TransformExt.position);
    }

    public void setLevel(int level)
    {
        Level = level;
    }

    public virtual void reBuildActor()
    {
        clearDeltaProperty();
    }

    public float getCurHpRate()
    {
        long curHp = getProperty(ActorPropertyType.HP);
        long maxHp = getProperty(ActorPropertyType.MaxHP);
        // Guards the division; for example HP 30 of MaxHP 120 gives 0.25, and MaxHP 0 gives 0
        // whatever the HP.
        if (maxHp == 0)
            return 0;
        return curHp * 1.0f / maxHp * 1.0f;
    }

    public bool isMaxHP()
    {
        long curHp = getProperty(ActorPropertyType.HP);
        long maxHp = getProperty(ActorPropertyType.MaxHP);
        // Also true when HP exceeds MaxHP, or when both are 0.
        return curHp >= maxHp;
    }

    public void setProperty(ActorPropertyType property, long val)
    {
		mPropertyManager.setGamingProperty(property, val);
    }

    public void setBasePropertyFormService(Message.MapRole role)
    {
        // Speed is written both to mSpeed and to the Speed property.
        mSpeed = role.speed;
        setProperty(ActorPropertyType.Speed, role.speed);
        setProperty(ActorPropertyType.MaxHP, role.maxHp);
        setProperty(ActorPropertyType.HP, role.curHp);
        setProperty(ActorPropertyType.MaxMP, role.maxMp);
        setProperty(ActorPropertyType.MP, role.curMp);
        setProperty(ActorPropertyType.PopNum, role.curPopCount);

        setLevel(role.level);
        setName(role.name);
        // Needs mHpBar to exist already, normally created when ChangeShowObj runs CreateHpBar, so
        // ChangeShowObj must come before this call.
        mHpBar.getOrAddComponent<battleHpBar>().Init(this);

    }

    public long getProperty(ActorPropertyType property)
    {
		return mPropertyManager.getProperty(property);
    }

    public virtual void SetCurHp(int hp)
    {
        mPropertyManager.setGamingProperty(ActorPropertyType.HP, hp);
    }

    public virtual void SetCueMp(int mp)
    {
        mPropertyManager.setGamingProperty(ActorPropertyType.MP, mp);
    }

    public virtual void SetCurSpeed(int speed)
    {
        // Only mSpeed changes here, not the Speed property. The animation rate is refreshed only
        // while moving, and Actor's own getCurState always reports Idle, so that branch runs only
        // where a subclass overrides getCurState.
        mSpeed = speed;

        if (getCurState() == ActorState.Move)
        {
            HeroAnim.setCurtActionSpeed(
                GetAnimationSpeed());
        }
    }


    public void clearDeltaProperty()
    {
        //下标1 代表速度
        int count = 1;
        // c runs from 1 through 18, so enum value 0 and any value from 19 up keep their gaming
        // values.
        for (int i = 19, c = count; c < i; ++c)
        {
            ActorPropertyType type = (ActorPropertyType)c;
            mPropertyManager.setGamingProperty(type, 0);
            if (mPropertyManager.isHaveGamingProperty())
            {
                mPropertyManager.setGamingProperty(type, 0);
            }
        }
    }



    public void ResetComponent(int templateId)
    {
        // templateId is not read; the action id list is emptied and rebuilt by
        // registerActorAction.
        mActionIds.Clear();
        registerActorAction();
    }

    /// <summary>
    /// 死亡销毁状态
    /// </summary>
    public override void selfKill()
    {
        // false travels as the state argument object; Actor's own changeState ignores both
        // arguments.
        changeState(ActorState.Dead, false);
    }

    /// <summary>
    /// 自定义销毁状态
    /// </summary>
    public virtual void selfKill(bool destroy)
    {
        // destroy is handed to the Dead state as its argument object.
        changeState(ActorState.Dead, destroy);
    }

    public virtual void PopoAttack(bool isFloating, float x, float y)
    {
        if (isFloating)
        {
            Vector3 destPos = Vector3.zero;
            // The y parameter becomes the server point's z, and the converted world position is
            // the move target; nothing happens when isFloating is false.
            SingletonTemplate<MapManager>.Singleton.ServerPointToPosition(new Message.Vec3 { x = x, y = 0, z = y }, ref destPos);
            moveTo(destPos);

        }
    }

    public virtual void BeSaved()
    {
        // Plays a non-looping voice at the show object's position; ActorPlayer adds the state
        // change.
        playVoice(2009, false);
    }

    public virtual void BeAttact(Vector3 targetPos)
    {
        playVoice(2002, false);
    }


    /// <summary>
    /// In Actor, changeState ignores its input, getCurState reports Idle and stopMove does nothing
    /// until a subclass overrides them.
    /// </summary>
    public virtual void changeState(ActorState state, object obj = null)
    {
    }

    public virtual ActorState getCurState()
    {
        return ActorState.Idle;
    }

    public virtual void stopMove(Vector3 pos)
    {
    }

    public virtual void moveWithSpeed(float speed, Transform trans)
    {
        Vector3 position = trans.position;
        // The buff manager's throughType goes into every passability test, so active buffs affect
        // which cells count as blocked.
        int type = buffManager.throughType;
        if (!SingletonTemplate<MapManager>.Singleton.IsCanMove(currentDir, position,type))
        {
            CheckSidesway(speed, trans);
            return;
        }

        // The direction's z is negated when applied to the world position; CheckSidesway and
        // Sidesway apply the same flip.
        trans.position += new Vector3(currentDir.x, 0, -currentDir.z) * speed;
    }

    public override void moveWithSpeed(float speed)
    {
        moveWithSpeed(speed, TransformExt);
    }

    protected virtual void CheckSidesway(float speed, Transform trans)
    {
        // This local curPos shadows the field of the same name.
        Message.Vec3 curPos = SingletonTemplate<MapManager>.Singleton.PositionToServerPoint(trans.position);
        float x = 0;
        float z = 0;
        int offsetX = 0;
        int offsetZ = 0;
        // v1 and v2 are the actor's fractional position inside its grid cell along x and z.
        float v1 = curPos.x - (int)curPos.x;
        float v2 = curPos.z - (int)curPos.z;

        // For a blocked axis-aligned move, offset points one cell ahead and the side step goes
        // toward the half of the cell the actor is in; moving +x at z fraction 0.7 picks z = +1.
        if (currentDir.x >= 1)
        {
            offsetX = 1;
            if (v2 > 0.5f)
                z = 1f;
            else
                z = -1f;
        }
        else if (currentDir.x <= -1)
        {
            offsetX = -1;
            if (v2 > 0.5f)
                z = 1f;
            else
                z = -1f;
        }
        else if (currentDir.z >= 1)
        {
            offsetZ = 1;
            if (v1 > 0.5f)
                x = 1f;
            else
                x = -1f;
        }
        else if (currentDir.z <= -1)
        {
            offsetZ = -1;
            if (v1 > 0.5f)
                x = 1f;
            else
                x = -1f;
        }
        else
        {
            // Diagonal directions pick one axis to keep moving along; both axes are set, at half
            // size, only when both fractions lie in the far band past 0.75 or before 0.25.
            if (currentDir.x > 0 && currentDir.z > 0)
            {
                if (v1 <= 0.75f)
                    x = 1;
                else if (v2 <= 0.75f)
                    z = 1;
                else if (v1 >= 0.75 && v2 >= 0.75f)
                {
                    x = 0.5f;
                    z = 0.5f;
                }
            }
            else if (currentDir.x < 0 && currentDir.z > 0)
            {
                if (v1 >= 0.25f)
                    x = -1;
                else if (v2 <= 0.75f)
                    z = 1;
                else if (v1 <= 0.25f && v2 >= 0.75f)
                {
                    x = -0.5f;
                    z = 0.5f;
                }

            }
            else if (currentDir.x > 0 && currentDir.z < 0)
            {
                if (v1 <= 0.75f)
                    x = 1;
                else if (v2 >= 0.25f)
                    z = -1;
                else if (v1 >= 0.75f && v2 <= 0.75f)
                {
                    x = 0.5f;
                    z = -0.5f;
                }

            }
            else if (currentDir.x < 0 && currentDir.z < 0)
            {
                if (v1 >= 0.25f)
                    x = -1;
                else if (v2 >= 0.25f)
                    z = -1;
                else if (v1 <= 0.25f && v2 <= 0.25f)
                {
                    x = -0.5f;
                    z = -0.5f;
                }

            }
            else
                return;
            // When both half steps were chosen, each axis is dropped if its neighbour cell is off
            // the map, blocked, or its coordinate is below 0.25; a single-axis choice skips these
            // checks.
            if (x != 0 && z != 0)
            {
                float cx = curPos.x + x;
                float cz = curPos.z + z;

                if (curPos.z < 0.25f || !SingletonTemplate<MapManager>.Singleton.CheckMapPoint((int)curPos.x, (int)cz))
                {
                    z = 0;
                }
                else if (!SingletonTemplate<MapManager>.Singleton.IsCanMove(curPos.x, cz,buffManager.throughType))
                {
                    z = 0;
                }
                if (curPos.x < 0.25f || !SingletonTemplate<MapManager>.Singleton.CheckMapPoint((int)cx, (int)curPos.z))
                {
                    x = 0;
                }
                else if (!SingletonTemplate<MapManager>.Singleton.IsCanMove(cx, curPos.z,buffManager.throughType))
                {
                    x = 0;
                }

                if (x == 0 && z == 0)
                    return;
            }
            // If both axes survive, x is dropped so the slide goes along z only.
            if (x != 0 && z != 0)
                x = 0;
            trans.position += new Vector3(x, 0, -z) * speed;
            return;
        }

        // Axis-aligned case: the side cell, then the cell diagonally ahead, must both be on the
        // map, non-negative and passable; blocked moving +x from (3.4, 5.7) tests (3.4, 6.7) then
        // (4.4, 6.7).
        curPos.x += x;
        curPos.z += z;

        if (!SingletonTemplate<MapManager>.Singleton.CheckMapPoint((int)curPos.x, (int)curPos.z) || curPos.x < 0 || curPos.z < 0)
            return;
        if (!SingletonTemplate<MapManager>.Singleton.IsCanMove(curPos,buffManager.throughType))
            return;

        if (offsetX != 0 || offsetZ != 0)
        {
            curPos.x += offsetX;
            curPos.z += offsetZ;
            if (!SingletonTemplate<MapManager>.Singleton.CheckMapPoint((int)curPos.x, (int)curPos.z) || curPos.x < 0 || curPos.z < 0)
                return;
            if (!SingletonTemplate<MapManager>.Singleton.IsCanMove(curPos,buffManager.throughType))
                return;
        }

        // Only the sideways component is applied; no forward step is taken in this call.
        trans.position += new Vector3(x, 0, -z) * speed;
    }

    /// <summary>
    /// Pushes the actor away from blocked neighbouring cells when it is within a quarter cell of
    /// their shared edge, by half of speed per qualifying axis; x fraction 0.1 with the left cell
    /// on the map and blocked moves it +x by speed/2.
    /// </summary>
    protected virtual void Sidesway(float speed, Transform trans)
    {
        var position = trans.position;
        int type = buffManager.throughType;
        SingletonTemplate<MapManager>.Singleton.PositionToServerPoint(position, ref curPos);
        float x = curPos.x - (int)curPos.x;
        float z = curPos.z - (int)curPos.z;
        //判断左右
        if (x < 0.25)
        {
            if (SingletonTemplate<MapManager>.Singleton.CheckMapPoint((int)curPos.x - 1, (int)curPos.z)
                && !SingletonTemplate<MapManager>.Singleton.IsCanMove(curPos.x - 1, curPos.z, type))
                trans.position += new Vector3(1, 0, 0) * speed / 2;
        }
        else if (x > 0.75f)
        {
            if (SingletonTemplate<MapManager>.Singleton.CheckMapPoint((int)curPos.x + 1, (int)curPos.z)
                && !SingletonTemplate<MapManager>.Singleton.IsCanMove(curPos.x + 1, curPos.z, type))
                trans.position += new Vector3(-1, 0, 0) * speed / 2;
        }
        //判断上下
        if (z < 0.25f)
        {
            if (SingletonTemplate<MapManager>.Singleton.CheckMapPoint((int)curPos.x, (int)curPos.z - 1)
                && !SingletonTemplate<MapManager>.Singleton.IsCanMove(curPos.x, curPos.z - 1, type))
                trans.position += new Vector3(0, 0, -1) * speed / 2;
        }
        else if (z > 0.75f)
        {
            if (SingletonTemplate<MapManager>.Singleton.CheckMapPoint((int)curPos.x, (int)curPos.z + 1)
                && !SingletonTemplate<MapManager>.Singleton.IsCanMove(curPos.x, curPos.z + 1, type))
                trans.position += new Vector3(0, 0, 1) * speed / 2;
        }
    }


    public void PlayIdelAnim()
    {
        // Looks up this actor's idle action id and plays it at normal speed.
        heroAmim.Play(getActionId(ActorAction.Idle), 1.0f, true);
    }

    public void playVoice(int voiceId, bool loop = false)
    {
        // The voice is placed at the show object, so mShowObj must be set.
        SingletonBehaviour<AudioManager>.Singleton.playVoice(voiceId, loop, mShowObj.transform.position);
    }
}

public class ActorBehavior : BaseBehaviour
{
    /// <summary>
    /// Cleared in OnDestroy so a destroyed behaviour no longer holds the actor.
    /// </summary>
    public ActorBase Owner { set; get; }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        Owner = null;
    }

    public override void OnDrawGizmos()
    {
    }

    public virtual void hideEffect()
    {
    }
}
