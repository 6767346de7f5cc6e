using System;
using System.Collections.Generic;

/// <summary>
/// Hands messages received on socket threads to the main thread: sendMsg may be called from any
/// thread; handlers added with addHandlerOnThread run at once on the sending thread, and the
/// message is queued for the handlers added with addHandler, which run on the main thread when
/// Update pumps the queue each frame.
/// </summary>
public class CrossThreadQueue : SingletonBehaviour<CrossThreadQueue>
{
    public delegate void ServerReplyHandler(RMessage msg);

    Dictionary<int, List<ServerReplyHandler>> mHandlers = new Dictionary<int, List<ServerReplyHandler>>();
    Dictionary<int, List<ServerReplyHandler>> mThreadHandlers = new Dictionary<int, List<ServerReplyHandler>>();
    Queue<RMessage> mQueue = new Queue<RMessage>();

    public void addHandler(int id, ServerReplyHandler handler)
    {
        add(mHandlers, id, handler);
    }

    public void removeHandler(int id, ServerReplyHandler handler)
    {
        remove(mHandlers, id, handler);
    }

    public void addHandlerOnThread(int id, ServerReplyHandler handler)
    {
        add(mThreadHandlers, id, handler);
    }

    public void removeHandlerOnThread(int id, ServerReplyHandler handler)
    {
        remove(mThreadHandlers, id, handler);
    }

    public void sendMsg(int msgId, byte[] data)
    {
        RMessage msg = new RMessage(msgId, data);
        call(snapshot(mThreadHandlers, msgId), msg);
        lock (mQueue)
            mQueue.Enqueue(msg);
    }

    public override void Update()
    {
        while (true)
        {
            RMessage msg;
            lock (mQueue)
            {
                if (mQueue.Count == 0) return;
                msg = mQueue.Dequeue();
            }
            call(snapshot(mHandlers, msg.MsgId), msg);
        }
    }

    static void call(ServerReplyHandler[] handlers, RMessage msg)
    {
        if (handlers == null) return;
        foreach (ServerReplyHandler handler in handlers)
        {
            // One failing handler must not keep the others (or later messages) from running.
            try
            {
                handler(msg);
            }
            catch (Exception e)
            {
                Logger.err("message " + msg.MsgId + " handler failed: " + e);
            }
        }
    }

    static void add(Dictionary<int, List<ServerReplyHandler>> map, int id, ServerReplyHandler handler)
    {
        if (handler == null) return;
        lock (map)
        {
            List<ServerReplyHandler> list;
            if (!map.TryGetValue(id, out list))
            {
                list = new List<ServerReplyHandler>();
                map[id] = list;
            }
            if (!list.Contains(handler))
                list.Add(handler);
        }
    }

    static void remove(Dictionary<int, List<ServerReplyHandler>> map, int id, ServerReplyHandler handler)
    {
        lock (map)
        {
            List<ServerReplyHandler> list;
            if (map.TryGetValue(id, out list))
                list.Remove(handler);
        }
    }

    static ServerReplyHandler[] snapshot(Dictionary<int, List<ServerReplyHandler>> map, int id)
    {
        lock (map)
        {
            List<ServerReplyHandler> list;
            return map.TryGetValue(id, out list) && list.Count > 0 ? list.ToArray() : null;
        }
    }
}
