using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calls the added callbacks when its GameObject is destroyed.
/// </summary>
public class GameObjectDestroyNotify : MonoBehaviour
{
    List<Action> mCallbacks = new List<Action>();

    public void AddDestryCallback(Action callback)
    {
        if (callback != null && !mCallbacks.Contains(callback))
            mCallbacks.Add(callback);
    }

    void OnDestroy()
    {
        foreach (Action callback in mCallbacks.ToArray())
            callback();
        mCallbacks.Clear();
    }
}
