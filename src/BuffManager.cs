/*
 * Keeps one instance per buff id for an actor and drives their Update each frame. It also holds
 * the actor's through type, which buffs set and read.
 */
using System.Collections.Generic;


public class BuffManager
{
    /// <summary>
    /// The dictionary and the list hold the same buffs: the dictionary gives lookup by id, and the
    /// list gives a fixed order for Update. Every add and remove changes both.
    /// </summary>
    private Dictionary<int, Buff> buffs = new Dictionary<int, Buff>();
    private List<Buff> mBuffs = new List<Buff>();
    private int buffCount = 0;
	public int throughType{get;private set;}			//1 无条件穿透 2 无限次穿透
    public Actor mActor;
    public BuffManager(Actor actor)
    {
        mActor = actor;
		throughType = BuffThroughTypeConfig.NOT_THROUGH;
    }


    public void AddBuff(int  buffId)
    {
        Buff buff = null;
        // Adding an id that is already active only extends its end time. An inactive instance is
        // re-entered. An unknown id is built by the factory and is skipped when the factory
        // returns null.
        if (buffs.TryGetValue(buffId, out buff))
        {
            if (buff.isUse)
            {
                buff.resetBuff();
            }
            else
            {
                buff.onEnter();
            }
        }
        else
        {
            Buff newBuff = TemplateFactory.CreateBuff(buffId, mActor);
            if (newBuff == null)
            {
                return;
            }
            buffs.Add(buffId, newBuff);
            mBuffs.Add(newBuff);
            buffCount = mBuffs.Count;
            newBuff.onEnter();                                        //通知buff生效
        }

    }

    public void RemoveBuff(int  buffId)
    {
        Buff buff = null;
        if (buffs.TryGetValue(buffId, out buff))
        {
            // The buff's own RemoveBuff runs its callback and onLevel first, and only then is the
            // buff dropped from both collections.
            buff.RemoveBuff();
            RemoveBuffCallback(buff);
        }
        else
        {
            Logger.err("未找到[" + buffId + "]的buff,移除失败");
            return;
        }
    }

    private void RemoveBuffCallback(Buff buff)
    {
        buffs.Remove(buff.buffId);
        mBuffs.Remove(buff);
        buffCount = mBuffs.Count;
        buff = null;
    }

    public void Update()
    {
        // The loop is bounded by the cached buffCount, which is refreshed on every add and remove.
        for (int i = 0; i < buffCount; i++)
        {
            mBuffs[i].Update();
        }
    }

    public void Clear()
    {
        // Every buff gets its leave logic before both collections are emptied.
        foreach (var buff in mBuffs)
        {
            buff.RemoveBuff();
        }
        buffs.Clear();
        mBuffs.Clear();
        buffCount = 0;
    }


    public bool IsExist(int  buffId)
    {
        return buffs.ContainsKey(buffId);
    }

    //无限穿透
    public void SetBuffThroughType(int type)
    {
        throughType = type;
    }

    public Buff getBuff(int  buffId)
    {
        // The indexer throws KeyNotFoundException for an unknown id; call IsExist first when the
        // id may be absent.
        return buffs[buffId];
    }
}
