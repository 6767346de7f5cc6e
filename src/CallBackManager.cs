/*
 * Keeps delegates by integer key and later calls one with a loose argument list, optionally
 * removing it afterwards. The dictionary is static, so every instance shares the same entries.
 */
using System;
using System.Collections.Generic;

public class CallBackManager
{
    private static Dictionary<int, Delegate> mCallbacks = new Dictionary<int, Delegate>();

    public void set(int key, Delegate value)
    {
        // A null delegate is ignored, so set can't clear an entry; a repeated key overwrites the
        // old delegate.
        if (mCallbacks == null || value == null)
        {
            return;
        }
        if (mCallbacks.ContainsKey(key))
        {
            mCallbacks[key] = value;
        }
        else
        {
            mCallbacks.Add(key, value);
        }
    }

    public void execute(int key, bool deleteKey, params object[] args)
    {
        if (mCallbacks == null)
        {
            return;
        }
        if (mCallbacks.ContainsKey(key))
        {
            // DynamicInvoke matches args to the delegate's parameters at run time; if the call
            // throws, the removal below is skipped and the key stays.
            mCallbacks[key].DynamicInvoke(args);
            if (deleteKey)
            {
                mCallbacks.Remove(key);
            }
        }
    }

    public void clear()
    {
        if (mCallbacks == null)
        {
            return;
        }
        mCallbacks.Clear();
    }
}
