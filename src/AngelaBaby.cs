/*
 * Drives a hero actor's scene presence: it loads a shadow under the actor's transform, maps each
 * ActorAction to an animation id derived from the skin, turns the hero by tweening, and moves it
 * toward positions. initialize stores skinId before registerActorAction, because the action ids
 * are computed from it. ChangeShowObj swaps the displayed model, reloads the shadow and refreshes
 * the cached HeroAnimation. A scratch transform made in the constructor turns a direction into
 * Euler angles for the rotation tween.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class AngelaBaby : ActorBase
{
    private bool mIsMainPlayer;

    public virtual float mSpeed { get; set; }

    protected Dictionary<ActorAction, int> mActionIds;

    public GameObject ObjShadow;

    [HideInInspector] public bool IsFrozen = false;

    protected EquipManager mEquipManager;

    public bool IsOffline { get; set; }

    public bool IsDestoryed { get; protected set; }

    protected HeroAnimation heroAmim;

    /// <summary>
    /// Looked up from mShowObj on first read and cached; ChangeShowObj resets the cache for the new
    /// model.
    /// </summary>
    public HeroAnimation HeroAnim
    {
        get
        {
            if (heroAmim == null)
            {
                heroAmim = mShowObj.GetComponent<HeroAnimation>();
            }
            return heroAmim;
        }
    }

    public bool IsInOffsetSkill = true;

    protected ActroMoveDir currentDir;
    protected int skinId;

    public AngelaBaby(int profession, ActorType type, ActorCamp camp, long roleId)
        : base(profession, type, camp, roleId)
    {
        mActionIds = new Dictionary<ActorAction, int>();
        mEquipManager = new EquipManager(false);
        currentDir = ActroMoveDir.zero;
        mSpeed = 120f;
        // This separate GameObject is only a scratch transform: setDirection sets its forward and
        // reads back its angles.
        temp = new GameObject("actor" + roleId).transform;
    }

    protected virtual int getActionTemplateID()
    {
        return mTemplateId;
    }

    public Transform mMountPoint;

    public Transform getMountPoint()
    {
        return mMountPoint;
    }

    public override bool initialize(ActorParam instanceData)
    {
        mIsMainPlayer = instanceData.IsMainPlayer;
        loadShadow();
        skinId = instanceData.skinId;
        registerActorAction();
        return true;
    }

    public void ReloadEquip()
    {

    }

    protected Transform temp;

    void loadShadow()
    {
        // Destroying the previous shadow first keeps one shadow per actor when the model is
        // changed.
        if (ObjShadow != null)
        {
            UnityEngine.Object.Destroy(ObjShadow);
        }

        ObjShadow = Res.Singleton.InstantiateModel("heroShowdown");
        if (ObjShadow == null)
        {
            Logger.err("阴影加载失败!!!!!!");
            return;
        }
        // With worldPositionStays false the shadow keeps its prefab local placement relative to
        // the actor.
        ObjShadow.transform.SetParent(mTransform,false);
        ObjShadow.transform.localScale= Vector3.one;
    }

    private void getActionName(string preName)
    {
    }

    /// <summary>
    ///根据皮肤动画起始ID注册动作：Idle（待机）,Run（跑动）,FloatingDuring,Die(死亡),
    ///Win(胜利),Lose(失败),Entry(入场),Hurt(受伤),Revive(复活)
    /// </summary>
    public virtual void registerActorAction()
    {
        // Actions follow in a fixed order from the skin's start id: if it is 1000, Idle is 1000,
        // Run 1001 and Revive 1008.
        int animId = HeroSkinTools.GetHreoSkinAnimStartId(skinId);

        mActionIds[ActorAction.Idle] = animId;
        mActionIds[ActorAction.Run] = animId + 1;
        mActionIds[ActorAction.FloatingDuring] = animId + 2;
        mActionIds[ActorAction.Die] = animId + 3;
        mActionIds[ActorAction.Win] = animId + 4;
        mActionIds[ActorAction.Lose] = animId + 5;
        mActionIds[ActorAction.Entry] = animId + 6;
        mActionIds[ActorAction.Hurt] = animId + 7;
        mActionIds[ActorAction.Revive] = animId + 8;
    }

    public virtual int getActionId(ActorAction act)
    {
        int ret = -1;
        // On a missing action TryGetValue resets ret to 0, so the -1 set above is not what callers
        // receive.
        if (!mActionIds.TryGetValue(act, out ret))
        {
            Logger.err(ToString() + ",actorId:" + getActorId().ToString() + ",不存在的动作:[" + act.ToString() + "]");
        }

        return ret;
    }

    public override void ChangeShowObj(GameObject obj)
    {
        // The mount point is read from the new object before the old model is destroyed and
        // replaced.
        mMountPoint = obj.transform.FindChild("Point");

        Res.Singleton.destroy(mShowObj, true);
        mShowObj = obj;
        mShowObj.transform.SetParent(mTransform, false);
        loadShadow();
        heroAmim = mShowObj.GetComponent<HeroAnimation>();
        // Every model swap faces the hero along (0, 1), which setDirection turns into forward (0,
        // 0, -1).
        setDirection(new ActroMoveDir(0, 1));
    }

    public override bool isDead()
    {
        return false;
    }

    public override void killMe()
    {
    }

    public override void selfKill()
    {
    }

    public override void destoryMe()
    {
        mActionIds.Clear();

        if (mShowObj != null)
        {
            UnityEngine.Object.Destroy(mShowObj);
        }

        IsDestoryed = true;
    }

    public void setSpeed(float speed)
    {
        // Only logs a warning for positive speeds; mSpeed itself is left unchanged.
        if (speed > 0)
        {
            Logger.wrn(mName + "Agent 被设置为 : " + speed);
        }
    }

    //设置朝向
    public virtual void setDirection(ActroMoveDir dir)
    {
        // A zero direction is ignored, so currentDir keeps the last real heading.
        if (TransformExt != null && dir != ActroMoveDir.zero)
        {
            currentDir = dir;
            // The z part is negated to map the move direction into world space: dir (1, 0) faces
            // +x, dir (0, 1) faces -z.
            Vector3 forward = new Vector3(dir.x, 0, -dir.z);
            temp.forward = forward;
            // Any running tween is completed first, then the hero turns to those angles.
            TransformExt.DOKill(true);
            TransformExt.DORotate(temp.localEulerAngles, 0.2f);//旋转
        }
    }

    public float GetAnimationSpeed()
    {
        // Scales 0.15 per 10 speed units above 10: mSpeed 120 gives 1 + 11 * 0.15 = 2.65, and
        // mSpeed 10 gives 1.
        return 1 + (mSpeed / 10 - 1) * 0.15f;
    }

    public void TranslateTo(Vector3 nextPostion)
    {
    }

    public virtual void move()
    {
        if (IsFrozen)
        {
            return;
        }
        moveWithSpeed(getSpeed());
    }

    public virtual float getSpeed()
    {
        // mSpeed is in units per second, so this is the distance for the current frame.
        return mSpeed * Time.deltaTime;
    }

    public virtual void moveWithSpeed(float speed)
    {

    }

    public virtual void moveTo(Vector3 vec)
    {
        // The map is checked with currentDir and the present position, so a blocked heading
        // cancels the whole move.
        if (!MapManager.Singleton.IsCanMove(currentDir, TransformExt.position))
        {
            return;
        }
        float distance = Vector3.Distance(TransformExt.position, vec);
        // The threshold is one map unit at speed 120 and scales with mSpeed; if unit were 64 at
        // speed 120, a 32-unit gap tweens over 32 / 120 ≈ 0.27 seconds, while a 100-unit gap snaps
        // at once.
        float speed = (MapManager.Singleton.unit * (mSpeed / 120f));
        if (distance < speed)
        {
            TransformExt.DOMove(vec, distance / mSpeed);//移动 
        }
        else
        {
            TransformExt.position = vec;
        }
    }

    public virtual void moveToTarget(Vector3 vec)
    {
        TransformExt.position = vec;
    }

    public virtual void stop()
    {
        if (mShowObj == null || (!mShowObj.activeSelf))
        {
            return;
        }
    }

    public ActroMoveDir GetCurDir()
    {
        return currentDir;
    }

    public override void fixedUpdate()
    {

    }

    public override void update()
    {

    }

    public override void lateUpdate()
    {

    }
}
