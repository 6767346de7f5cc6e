using System;
using System.Collections.Generic;

/// <summary>
/// An observable value: setProperty stores the value and calls the listeners with it, even when it
/// equals the old one, in the order they were added.
/// </summary>
public class XProperty<T>
{
    T mValue;
    bool mSet;
    List<Action<T>> mListeners = new List<Action<T>>();

    public XProperty()
    {
    }

    public XProperty(T value)
    {
        mValue = value;
        mSet = true;
    }

    public T getProperty()
    {
        return mValue;
    }

    public void setProperty(T value)
    {
        mSet = true;
        mValue = value;
        foreach (Action<T> listener in mListeners.ToArray())
        {
            if (mListeners.Contains(listener))
                listener(value);
        }
    }

    /// <summary>True once a value is given (constructor or setProperty), until clearProperty.</summary>
    public bool isSet()
    {
        return mSet;
    }

    /// <summary>Resets the value to its default, unset, without telling the listeners.</summary>
    public void clearProperty()
    {
        mValue = default(T);
        mSet = false;
    }

    public void addListener(Action<T> listener)
    {
        if (listener != null && !mListeners.Contains(listener))
            mListeners.Add(listener);
    }

    public void removeListener(Action<T> listener)
    {
        mListeners.Remove(listener);
    }

    public void clearListeners()
    {
        mListeners.Clear();
    }

    public override string ToString()
    {
        return mValue == null ? "" : mValue.ToString();
    }
}
