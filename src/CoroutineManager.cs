using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs coroutines for code that is not a MonoBehaviour and gives each an id to stop it by;
/// delayedCall calls back once after some seconds of game time.
/// </summary>
public class CoroutineManager : SingletonBehaviour<CoroutineManager>
{
    readonly Dictionary<long, Coroutine> mRunning = new Dictionary<long, Coroutine>();
    readonly Dictionary<object, long> mSingleCalls = new Dictionary<object, long>();
    long mLastId;

    public long startCoroutine(IEnumerator routine)
    {
        long id = ++mLastId;
        mRunning[id] = null;
        Coroutine co = StartCoroutine(run(id, routine));
        // A routine that ends at once has already finished (and left mRunning) here.
        if (mRunning.ContainsKey(id))
            mRunning[id] = co;
        return id;
    }

    public void stopCoroutine(long id)
    {
        Coroutine co;
        if (mRunning.TryGetValue(id, out co))
        {
            mRunning.Remove(id);
            if (co != null) StopCoroutine(co);
        }
    }

    public long delayedCall(float seconds, Action callback)
    {
        return startCoroutine(delay(seconds, callback));
    }

    /// <summary>
    /// A delayed call kept once per key: a new one replaces the key's pending call, and it is
    /// dropped when the key is a destroyed engine object by the time it is due.
    /// </summary>
    public long SingleAutoDelayedCall(float seconds, Action callback, object key)
    {
        RemoveSingleAutoDelayedCall(key);
        long id = delayedCall(seconds, delegate
        {
            mSingleCalls.Remove(key);
            UnityEngine.Object uo = key as UnityEngine.Object;
            if (!ReferenceEquals(uo, null) && uo == null) return;
            callback();
        });
        mSingleCalls[key] = id;
        return id;
    }

    public void RemoveSingleAutoDelayedCall(object key)
    {
        long id;
        if (key != null && mSingleCalls.TryGetValue(key, out id))
        {
            mSingleCalls.Remove(key);
            stopCoroutine(id);
        }
    }

    IEnumerator delay(float seconds, Action callback)
    {
        yield return new WaitForSeconds(seconds);
        if (callback != null) callback();
    }

    IEnumerator run(long id, IEnumerator routine)
    {
        while (true)
        {
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Logger.err("coroutine " + id + " failed: " + e);
                more = false;
            }
            if (!more) break;
            yield return routine.Current;
        }
        mRunning.Remove(id);
    }
}
