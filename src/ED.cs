using System;
using System.Collections.Generic;

/// <summary>
/// Event dispatcher keyed by int id: listeners get a BaseEvent holding the dispatched data, in the
/// order they were added. A listener is added once per id; adding it again does nothing. Listeners
/// added or removed while an event is being dispatched take effect from the next dispatch.
/// The constants are the ids of the events named ED.xxx.
/// </summary>
public class ED
{
    public const int refreshChat = 101044;
    public const int refreshChatTagList = 900002;
    public const int refreshMailWindow = 101064;
    public const int refreshMailListWindow = 900004;
    public const int readMail = 900005;
    public const int getMailItemSucess = 900006;
    public const int refreshMallWindow = 900007;
    public const int refreshExStoreWindow = 900008;
    public const int BroadcastVoice = 900009;
    public const int BuildMoodFinished = ED_type.PostCommunityMood;
    public const int CancelFollowPlayerSuc = 101053;
    public const int DeleteFriendRefushWindow = 101052;
    public const int FunctionStatueUpdata = 101036;
    public const int PhotoFromAlbumChoosePhoto = (int)SDKHandler.SDKEvent.SelectImg;
    public const int PushVoiceIsSuc = (int)E.EVENT_NOTICE.UploadVoice;
    public const int UpdataHead = EventDefine.PLAYER_HEAD_CHANGE;
    public const int UpdateHead = 101037;
    public const int UpdateNameNSigna = EventDefine.PLAYER_DATA_CHANGE;
    public const int UpdatePlayerData = 900019;

    Dictionary<int, List<Action<BaseEvent>>> mListeners = new Dictionary<int, List<Action<BaseEvent>>>();

    public void addListener(int id, Action<BaseEvent> listener)
    {
        if (listener == null) return;
        List<Action<BaseEvent>> list;
        if (!mListeners.TryGetValue(id, out list))
        {
            list = new List<Action<BaseEvent>>();
            mListeners[id] = list;
        }
        if (!list.Contains(listener))
            list.Add(listener);
    }

    public void addListener(uint id, Action<BaseEvent> listener)
    {
        addListener((int)id, listener);
    }

    public void removeListener(int id, Action<BaseEvent> listener)
    {
        List<Action<BaseEvent>> list;
        if (listener != null && mListeners.TryGetValue(id, out list))
            list.Remove(listener);
    }

    public void removeListener(uint id, Action<BaseEvent> listener)
    {
        removeListener((int)id, listener);
    }

    public void dispatchEvent(int id, object data = null)
    {
        List<Action<BaseEvent>> list;
        if (!mListeners.TryGetValue(id, out list) || list.Count == 0) return;
        BaseEvent evt = new BaseEvent(data);
        foreach (Action<BaseEvent> listener in list.ToArray())
        {
            // A listener removed by an earlier one during this dispatch is skipped.
            if (list.Contains(listener))
                listener(evt);
        }
    }

    public void dispatchEvent(uint id, object data = null)
    {
        dispatchEvent((int)id, data);
    }
}
