/*
 * Derived services route their network traffic through these helpers: each message class is mapped
 * to an integer id read by reflection from its nested MsgID.eMsgID, and that id is used both to
 * register reply handlers and to wrap outgoing requests. Callbacks wait in per-type lists until
 * executeCallback runs them once. initService hooks clear to the connection-closed event, so a
 * dropped connection discards every pending callback.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// Base of the services: registers reply handlers under a message class's MsgID.eMsgID, sends
/// requests to the game server, keeps one-shot callbacks per message type, and clears on
/// ConnectManager.Close.
/// </summary>
public class BaseService<T> : SingletonTemplate<T> where T : class, new()
{
    private Dictionary<Type, List<Action>> mCallbacks = new Dictionary<Type, List<Action>>();

    public virtual void initService()
    {
        // Removing before adding keeps a single listener when initService runs again, so clear
        // runs once per close.
        SingletonTemplate<GED>.Singleton.ED.removeListener(ConnectManager.EVT_CONNECT_CLOSED, clear);
        SingletonTemplate<GED>.Singleton.ED.addListener(ConnectManager.EVT_CONNECT_CLOSED, clear);
    }

    public virtual void clear(BaseEvent evt)
    {
        mCallbacks.Clear();
    }

    public static int getMsgId<M>()
    {
        Type idType = typeof(M).GetNestedType("MsgID");
        if (idType == null)
        {
            throw new ArgumentException(typeof(M).FullName + " has no MsgID");
        }
        return Convert.ToInt32(idType.GetField("eMsgID").GetValue(null));
    }

    protected void addMsgReceiver<M>(CrossThreadQueue.ServerReplyHandler handler)
    {
        MessageUtils.addNetworkListener(getMsgId<M>(), handler);
    }

    protected void removeMsgReceiver<M>(CrossThreadQueue.ServerReplyHandler handler)
    {
        MessageUtils.removeNetworkListener(getMsgId<M>(), handler);
    }

    protected void sendMessage<M>(M msg) where M : IExtensible
    {
        MessageUtils.sendToServer(new SMessage(getMsgId<M>(), msg));
    }

    protected void addCallback<M>(Action callback)
    {
        // Null callbacks are dropped here, so executeCallback never invokes null.
        if (callback == null) return;
        List<Action> list;
        if (!mCallbacks.TryGetValue(typeof(M), out list))
        {
            list = new List<Action>();
            mCallbacks[typeof(M)] = list;
        }
        list.Add(callback);
    }

    /// <summary>
    /// Runs and forgets the callbacks added for M.
    /// </summary>
    protected void executeCallback<M>()
    {
        List<Action> list;
        if (!mCallbacks.TryGetValue(typeof(M), out list)) return;
        // The entry is removed before running, so a callback that adds another for M starts a
        // fresh list for the next call instead of changing the list being iterated.
        mCallbacks.Remove(typeof(M));
        foreach (Action a in list)
        {
            a();
        }
    }
}
