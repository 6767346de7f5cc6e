/*
 * Static shortcuts that route messaging through shared singletons. Reply handlers are registered
 * per message id on CrossThreadQueue, and ids with optional bytes go to game logic through the
 * same queue. SMessage objects go to NetworkManager, and global events are keyed on the GED
 * dispatcher by the integer value of EventId.
 */
using System;

using UnityEngine;

using ProtoBuf;

public class MessageUtils
{
    public static void addNetworkListener(int id, CrossThreadQueue.ServerReplyHandler handler)
    {
        CrossThreadQueue.Singleton.addHandler(id, handler);
    }

    public static void addNetworkListenerOnThread(int id, CrossThreadQueue.ServerReplyHandler handler)
    {
        CrossThreadQueue.Singleton.addHandlerOnThread(id, handler);
    }

    public static void removeNetworkListener(int id, CrossThreadQueue.ServerReplyHandler handler)
    {
        // Removal tolerates a queue singleton that no longer exists, so listeners can unregister
        // during teardown; the add and send methods have no such check.
        if (CrossThreadQueue.Singleton != null)
        {
            CrossThreadQueue.Singleton.removeHandler(id, handler);
        }
    }

    public static void removeNetworkListenerOnThread(int id, CrossThreadQueue.ServerReplyHandler handler)
    {
        if (CrossThreadQueue.Singleton != null)
        {
            CrossThreadQueue.Singleton.removeHandlerOnThread(id, handler);
        }
    }

    public static void sendToGameLogic(int msgId, byte[] data = null)
    {
        CrossThreadQueue.Singleton.sendMsg(msgId, data);
    }

    public static void sendToServer(SMessage msg)
    {
        NetworkManager.Singleton.send(msg);
    }

    public static void sendToServerFS(SMessage msg)
    {
    }

    public static void addGlobalEventListener(EventId id, Action<BaseEvent> listener)
    {
        GED.Singleton.ED.addListener((int)id, listener);
    }

    public static void removeGlobalEventListener(EventId id, Action<BaseEvent> listener)
    {
        GED.Singleton.ED.removeListener((int)id, listener);
    }
}
