using System;
using System.Collections.Generic;

/// <summary>
/// An observable value: setProperty stores the value and, when it differs from the old one, calls
/// the listeners with it in the order they were added.
/// </summary>
public class XProperty<T>
{
    T mValue;
    List<Action<T>> mListeners = new List<Action<T>>();

    public XProperty()
    {
    }

    public XProperty(T value)
    {
        mValue = value;
    }

    public T getProperty()
    {
        return mValue;
    }

    public void setProperty(T value)
    {
        if (EqualityComparer<T>.Default.Equals(mValue, value)) return;
        mValue = value;
        foreach (Action<T> listener in mListeners.ToArray())
        {
            if (mListeners.Contains(listener))
                listener(value);
        }
    }

    /// <summary>Resets the value to its default without telling the listeners.</summary>
    public void clearProperty()
    {
        mValue = default(T);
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
