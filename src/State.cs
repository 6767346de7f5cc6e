using System;
using System.Collections;

/// <summary>
/// One state of a StateMatchine: the machine sets its owner when it is registered, calls onLeave
/// (with the next state's id) on the old state and then onEnter on the new one.
/// </summary>
public abstract class State<T>
{
    protected T mOwner;

    public void setOwner(T owner)
    {
        mOwner = owner;
    }

    public T getOwner()
    {
        return mOwner;
    }

    public virtual int getStateId()
    {
        return -1;
    }

    public virtual void onEnter(object obj) { }

    public virtual void onLeave(int stateID) { }

    public virtual void onUpdate() { }

    public virtual void onFixedUpdate() { }

    public virtual void onLateUpdate() { }

    public virtual void SyncPreload() { }

    /// <summary>Loads what the state needs, then calls callback.</summary>
    public virtual IEnumerator AsyncPreload(Action callback)
    {
        if (callback != null) callback();
        yield break;
    }
}
