/*
 * A FIFO list guarded by one lock and shared between threads. Despite the name, get never waits:
 * it returns null when the queue is empty, so a stored null looks the same as an empty queue.
 */
using System;
using System.Collections.Generic;

public class BlockingQueue<TVal> where TVal : class
{
    private object mSyncObj;
    private List<TVal> mQueue;

    public BlockingQueue()
    {
        mSyncObj = new object();
        mQueue = new List<TVal>();
    }

    public void add(TVal val)
    {
        lock (mSyncObj)
        {
            mQueue.Add(val);
        }
    }

    public TVal get()
    {
        lock (mSyncObj)
        {
            TVal val = null;

            if (mQueue.Count > 0)
            {
                val = mQueue[0];
                mQueue.RemoveAt(0);
            }

            return val;
        }
    }

    public void clear()
    {
        lock (mSyncObj)
        {
            mQueue.Clear();
        }
    }

    /// <summary>
    /// Holds the lock for the whole batch, so no other thread's add or get interleaves; the nested
    /// get re-enters the same Monitor. Null items are skipped, and a len of zero or less runs
    /// nothing.
    /// </summary>
    public void runAction(int len, Action<TVal> action)
    {
        lock (mSyncObj)
        {
            int count = Math.Min(len, mQueue.Count);
            for (int i = 0; i < count; i++)
            {
                TVal val = this.get();
                if (val != null)
                    action(val);
            }
        }
    }

    public bool empty()
    {
        lock (mSyncObj)
        {
            return mQueue.Count <= 0;
        }
    }

    public int size()
    {
        lock (mSyncObj)
        {
            return mQueue.Count;
        }
    }
}
