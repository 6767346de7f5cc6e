using System;
using System.Collections.Generic;

/// <summary>
/// Per-frame side of the connection: runs work handed over from socket threads, keeps the
/// heartbeat going, and closes the link. Close also tells the services to drop their data.
/// </summary>
public class ConnectManager : SingletonTemplate<ConnectManager>
{
    /// <summary>GED event raised by Close; BaseService clears its data on it.</summary>
    public const int EVT_CONNECT_CLOSED = 101999;

    private Queue<Action> mPosted = new Queue<Action>();

    /// <summary>
    /// Queues an action for the next update on the main thread (safe from any thread).
    /// </summary>
    public void post(Action action)
    {
        lock (mPosted)
        {
            mPosted.Enqueue(action);
        }
    }

    public void update(float deltaTime)
    {
        while (true)
        {
            Action action;
            lock (mPosted)
            {
                if (mPosted.Count == 0) break;
                action = mPosted.Dequeue();
            }
            action();
        }
        SingletonTemplate<HeartBeatManager>.Singleton.update(deltaTime);
    }

    /// <summary>
    /// Stops the heartbeat and drops the socket without telling anyone (app exit).
    /// </summary>
    public void stop()
    {
        SingletonTemplate<HeartBeatManager>.Singleton.stop();
        NetworkManager.Singleton.close();
    }

    /// <summary>
    /// Ends the session: the socket closes and the services clear their data.
    /// </summary>
    public void Close()
    {
        stop();
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(EVT_CONNECT_CLOSED, null);
    }
}
