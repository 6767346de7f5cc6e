using UnityEngine;

/// <summary>
/// Root of everything placed in a battle (heroes, obstacles, bombs, effects): its id, template,
/// type and camp, the scene object standing for it (TransformExt) and the model it shows.
/// A new actor owns an empty root object; ChangeShowObj of a plain actor makes the shown object
/// itself the actor's transform (heroes keep the root and hang the model under it).
/// </summary>
public abstract class ActorBase
{
    protected int mTemplateId;
    protected ActorType mActorType;
    protected ActorCamp mCamp;
    protected long mActorId;
    protected string mName = string.Empty;
    protected Transform mTransform;
    protected GameObject mShowObj;

    protected ActorBase(int templateId, ActorType actorType, ActorCamp camp, long actorId = 0)
    {
        mTemplateId = templateId;
        mActorType = actorType;
        mCamp = camp;
        mActorId = actorId;
        mTransform = new GameObject(GetType().Name + actorId).transform;
    }

    public Transform TransformExt
    {
        get { return mTransform; }
    }

    public GameObject getShowObj
    {
        get { return mShowObj; }
    }

    public string getName
    {
        get { return mName; }
    }

    public void setName(string name)
    {
        mName = name;
    }

    public long getActorId()
    {
        return mActorId;
    }

    public bool isActorType(ActorType type)
    {
        return mActorType == type;
    }

    public virtual bool initialize(ActorParam instanceData)
    {
        return true;
    }

    public virtual void ChangeShowObj(GameObject obj)
    {
        if (obj == null)
            return;
        if (mTransform != null && mTransform != obj.transform && mShowObj == null)
            Object.Destroy(mTransform.gameObject);
        mShowObj = obj;
        mTransform = obj.transform;
    }

    public virtual void update()
    {
    }

    public virtual void fixedUpdate()
    {
    }

    public virtual void lateUpdate()
    {
    }

    public virtual bool isDead()
    {
        return false;
    }

    public virtual void killMe()
    {
    }

    public virtual void selfKill()
    {
    }

    /// <summary>
    /// Removes the actor's objects from the scene.
    /// </summary>
    public virtual void destoryMe()
    {
        if (mTransform != null)
            Object.Destroy(mTransform.gameObject);
    }
}
