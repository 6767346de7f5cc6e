using System;
using System.Collections.Generic;

/// <summary>
/// States registered by int id for one owner. changeState leaves the current state (onLeave gets
/// the new id), makes the new one current and enters it with the given parameter; an unregistered
/// id is logged and changes nothing. The update calls go to the current state.
/// </summary>
public class StateMatchine<T>
{
    T mOwner;
    Dictionary<int, State<T>> mStates = new Dictionary<int, State<T>>();
    State<T> mCurrent;
    int mCurrentId = -1;

    public StateMatchine(T owner)
    {
        mOwner = owner;
    }

    public void registerState(int id, State<T> state)
    {
        state.setOwner(mOwner);
        mStates[id] = state;
    }

    /// <summary>id is an int or an enum value.</summary>
    public bool isExist(object id)
    {
        return mStates.ContainsKey(Convert.ToInt32(id));
    }

    /// <summary>-1 before the first changeState.</summary>
    public int getCurrentState()
    {
        return mCurrentId;
    }

    public void changeState(int id, object obj = null)
    {
        State<T> next;
        if (!mStates.TryGetValue(id, out next))
        {
            Logger.err("StateMatchine: state " + id + " is not registered");
            return;
        }
        if (mCurrent != null)
            mCurrent.onLeave(id);
        mCurrent = next;
        mCurrentId = id;
        next.onEnter(obj);
    }

    public void update()
    {
        if (mCurrent != null) mCurrent.onUpdate();
    }

    public void fixedUpdate()
    {
        if (mCurrent != null) mCurrent.onFixedUpdate();
    }

    public void lateUpdate()
    {
        if (mCurrent != null) mCurrent.onLateUpdate();
    }

    /// <summary>
    /// Runs the state's AsyncPreload on the CoroutineManager; callback is called when it is done.
    /// States declare no sizes, so the size answered is 0.
    /// </summary>
    public long AsyncPreloadNextStateRes(int id, Action callback)
    {
        State<T> state;
        if (!mStates.TryGetValue(id, out state))
        {
            if (callback != null) callback();
            return 0;
        }
        CoroutineManager.Singleton.startCoroutine(state.AsyncPreload(callback));
        return 0;
    }

    /// <summary>Forgets every state without leaving the current one.</summary>
    public void clear()
    {
        mCurrent = null;
        mCurrentId = -1;
        mStates.Clear();
    }
}
