/*
 * Takes chat and system-notice messages from the server and turns them into local chat state and
 * UI actions. System notices open a tip window, a scrolling notice or a logout dialog. Chat
 * messages from blacklisted senders are dropped first. The rest are filed into per-key histories
 * in chatListMap, capped at 20 each: world and team use the fixed ids, and private chats use the
 * other player's role id. Incoming private messages are also queued per sender in unReadChatMap,
 * capped at 5, and some messages go to a five-entry main-scene list. Every stored change ends with
 * a refresh event.
 */
using Data.Beans;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Message;

public class ChatService : BaseService<ChatService>
{
    /// <summary>
    /// Fixed keys for the world and team histories in chatListMap; private histories are keyed by
    /// role id in the same dictionary.
    /// </summary>
    public const long WORLD_ID = (long)ChatTagType.WORLD;
    public const long TEAM_ID = (long)ChatTagType.TEAM;

    /// <summary>
    /// The currently selected conversation key; it starts at WORLD_ID, openPrivateChat moves it to
    /// a partner id, and removeChatTagData moves it back to WORLD_ID.
    /// </summary>
    private XProperty<long> mIndexForTag;

    /// <summary>
    /// The channel type selected together with mIndexForTag; it is switched to PRIVATE by
    /// openPrivateChat and back to WORLD by removeChatTagData.
    /// </summary>
    public XProperty<Message.ChatType> chatType;

    /// <summary>
    /// History per conversation key, newest last; each list is trimmed from the front, so a 21st
    /// message pushes the count to 21 and the oldest is removed, leaving 20.
    /// </summary>
    private Dictionary<long, List<Message.ChatCellData>> chatListMap;
    /// <summary>
    /// Messages other players sent to the local player, keyed by sender role id and capped at five;
    /// only clear empties it in this class.
    /// </summary>
    public Dictionary<long, List<Message.ChatCellData>> unReadChatMap;

    /// <summary>
    /// One tab per conversation id; addChatTagData keeps ids unique.
    /// </summary>
    public List<ChatTagData> chatTagList;

    public List<ResChatInfoRes> chatDataListInMainScene;//主界面最多显示五条信息

    public ChatService()
    {
        mIndexForTag = new XProperty<long>(WORLD_ID);
        chatDataListInMainScene = new List<ResChatInfoRes>();
        chatTagList = new List<ChatTagData>();
        chatType = new XProperty<ChatType>(ChatType.WORLD);
        chatListMap = new Dictionary<long, List<ChatCellData>>();
        unReadChatMap = new Dictionary<long, List<ChatCellData>>();
    }
    #region init
    public override void initService()
    {
        base.initService();
        removeMsgReceiver<ResSystemInfo>(resSystemInfo);
        removeMsgReceiver<ResChatInfoRes>(resChatInfoRes);
        addMsgReceiver<ResSystemInfo>(resSystemInfo);
        addMsgReceiver<ResChatInfoRes>(resChatInfoRes);
    }

    /// <summary>
    /// Empties all stored chat data, but leaves the selected tag and chat type as they were.
    /// </summary>
    public override void clear(BaseEvent evt)
    {
        base.clear(evt);
        chatListMap.Clear();
        chatDataListInMainScene.Clear();
        unReadChatMap.Clear();
        chatTagList.Clear();
    }
    #endregion
    #region sendMessage
    /// <summary>
    /// 发送聊天信息
    /// </summary>
    public void reqSendChatInfo(ChatType type, ChatCellData data)
    {
        // Nothing is stored locally here; history changes only when a ResChatInfoRes arrives, and
        // disposePrivateChat files a message sent by the local player under the recipient's id.
        ReqSendChatInfo message = new ReqSendChatInfo();
        message.type = type;
        message.data = data;
        sendMessage<ReqSendChatInfo>(message);
    }

    /// <summary>
    /// 已读取
    /// </summary>
    public void reqChatRead()
    {
        ReqChatRead message = new ReqChatRead();
        sendMessage<ReqChatRead>(message);
    }
    #endregion
    #region resMessage
    /// <summary>
    /// 收到系统提示
    /// </summary>
    private void resSystemInfo(RMessage msg)
    {
        ResSystemInfo res = msg.deserialize<ResSystemInfo>();
        string content = res.content;
        
        // NORMAL, WARN, ERR and UP all open the same tip window; RUNHORSE passes the server speed
        // to the scrolling notice, and any other type is ignored.
        switch (res.type)
        {
            case ServiceTipType.NORMAL:
                openTipWindow(content);
                break;
            case ServiceTipType.WARN:
                openTipWindow(content);
                break;
            case ServiceTipType.ERR:
                openTipWindow(content);
                break;
            case ServiceTipType.RUNHORSE:
                openRollNoticeWin(content, res.runhorseSpeed);
                break;
            case ServiceTipType.UP:
                openTipWindow(content);
                break;
            case ServiceTipType.POPWINDOW:
                openPopWindow(content);
                break;
            default:
                break;
        }
       
    }

    private void openTipWindow(string content)
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(content);
    }

    private void openPopWindow(string content)
    {
        //LanguageContent=1005是重复登录
        if (content.Contains(BeanFactory.getLanguageContent(1005)))
        {
            // The connection is closed before the dialog opens, and both buttons call reqLogout,
            // so either choice leads to logout; pop-window texts without this content are not
            // shown at all.
            SingletonTemplate<ConnectManager>.Singleton.Close();
            SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow(content, () =>
            { SingletonBehaviour<QuickManager>.Singleton.reqLogout(); }, () =>
            { SingletonBehaviour<QuickManager>.Singleton.reqLogout(); }, "确定", "取消", "提示");
        }

    }

    /// <summary>
    /// 滚动公告
    /// </summary>
    /// <param name="content"></param>
    public void openRollNoticeWin(string content, int spend)
    {
        // The spend argument is the scroll speed taken from runhorseSpeed.
        SingletonTemplate<PublicWindowManager>.Singleton.openRollNoticeWin(content, spend);
    }


    /// <summary>
    /// 收到聊天内容
    /// </summary>
    private void resChatInfoRes(RMessage msg)
    {
        ResChatInfoRes res = msg.deserialize<ResChatInfoRes>();

        // The blacklist check runs first, so a blocked sender's message is not stored, not shown,
        // triggers no head download and dispatches no refresh.
        if (disBlackRole(res))
            return;

        disposeResChatInfo(res);
        disposeChatDataInMainScene(res);
        disposePlayerUrlHead(res.data);
        // 立即刷新
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED.refreshChat);
    }

    private bool disBlackRole(ResChatInfoRes res)
    {
        // Messages without playerData are never filtered.
        if (res.data.playerData == null)
            return false;
        else
        {
            if (SingletonTemplate<FriendService>.Singleton.getPlayerIsMyBlack(res.data.playerData.roldId))
                return true;
        }

        return false;
    }

    private void disposeResChatInfo(ResChatInfoRes res)
    {
        // GROUP stores nothing, and types not listed fall through without storing, though
        // disposeChatDataInMainScene may still keep them.
        switch (res.type)
        {
            case ChatType.WORLD:
                {
                    if (chatListMap.ContainsKey(WORLD_ID))
                    {
                        chatListMap[WORLD_ID].Add(res.data);

                        if (chatListMap[WORLD_ID].Count > 20)
                        {
                            chatListMap[WORLD_ID].RemoveAt(0);
                        }
                    }
                    else
                    {
                        List<ChatCellData> list = new List<ChatCellData>();
                        list.Add(res.data);
                        chatListMap.Add(WORLD_ID, list);
                    }
                }
                break;
            case ChatType.TEAM:
                {
                    if (chatListMap.ContainsKey(TEAM_ID))
                    {
                        chatListMap[TEAM_ID].Add(res.data);

                        if (chatListMap[TEAM_ID].Count > 20)
                        {
                            chatListMap[TEAM_ID].RemoveAt(0);
                        }
                    }
                    else
                    {
                        List<ChatCellData> list = new List<ChatCellData>();
                        list.Add(res.data);
                        chatListMap.Add(TEAM_ID, list);
                    }
                }
                break;
            case ChatType.PRIVATE:
                disposePrivateChat(res.data);
                break;
            case ChatType.GROUP:
                break;
        }
    }

    private void disposePrivateChat(ChatCellData data)
    {
        // Both sender and recipient data are required. A message from the local player is filed
        // under the recipient, a message to the local player is filed under the sender, and a
        // message matching neither is dropped.
        if (data.toData != null && data.playerData != null)
        {
            if (data.playerData.roldId == SingletonTemplate<PlayerInfo>.Singleton.roleId)
            {
                //这里是自己发出的消息
                if (chatListMap.ContainsKey(data.toData.toRoleId))
                {
                    chatListMap[data.toData.toRoleId].Add(data);
                    if (chatListMap[data.toData.toRoleId].Count > 20)
                    {
                        chatListMap[data.toData.toRoleId].RemoveAt(0);
                    }
                }
                else
                {
                    List<ChatCellData> list = new List<ChatCellData>();
                    list.Add(data);
                    chatListMap.Add(data.toData.toRoleId, list);
                    // A tab is created only when the history list is first created, so after
                    // removeChatTagData drops both, the next message recreates the tab with state
                    // 1.
                    addChatTagData(setChatTagData(data.toData.toRoleId, data.toData.toName, data.toData.headId, 1, data.toData.toRankValue, data.toData.headUrl, data.toData.headType));
                }
            }
            else if (data.toData.toRoleId == SingletonTemplate<PlayerInfo>.Singleton.roleId)
            {
                //这里是别人发来的消息  则需要自动向未读列表中添加该消息
                if (unReadChatMap.ContainsKey(data.playerData.roldId))
                {
                    unReadChatMap[data.playerData.roldId].Add(data);
                    // Keeps the five newest unread messages per sender: a sixth makes the count 6,
                    // and the oldest is removed.
                    if (unReadChatMap[data.playerData.roldId].Count > 5)
                    {
                        unReadChatMap[data.playerData.roldId].RemoveAt(0);
                    }
                }
                else
                {
                    List<ChatCellData> list = new List<ChatCellData>();
                    list.Add(data);
                    unReadChatMap.Add(data.playerData.roldId, list);
                }

                //同时向聊天列表上添加该消息
                if (chatListMap.ContainsKey(data.playerData.roldId))
                {
                    chatListMap[data.playerData.roldId].Add(data);
                    if (chatListMap[data.playerData.roldId].Count > 20)
                    {
                        chatListMap[data.playerData.roldId].RemoveAt(0);
                    }
                }
                else
                {
                    List<ChatCellData> list = new List<ChatCellData>();
                    list.Add(data);
                    chatListMap.Add(data.playerData.roldId, list);
                    // The name, head and rank come from the sender.
                    addChatTagData(setChatTagData(data.playerData.roldId, data.playerData.name, data.playerData.headId, 1, data.playerData.rankValue, data.playerData.headUrl, data.playerData.headType));
                }

                // Only messages to the local player dispatch this event; messages the local player
                // sends do not.
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.FRIEND_CHAT_MSG, null);
            }
        }
    }

    private void disposeGroupChat(ChatCellData data)
    {
        // Group history is keyed by room id and has the same 20-entry cap; a new room dispatches a
        // tab refresh without adding any ChatTagData.
        if (data.groupData != null)
        {
            if (chatListMap.ContainsKey(data.groupData.roomId))
            {
                chatListMap[data.groupData.roomId].Add(data);
                if (chatListMap[data.groupData.roomId].Count > 20)
                {
                    chatListMap[data.groupData.roomId].RemoveAt(0);
                }
            }
            else
            {
                List<ChatCellData> list = new List<ChatCellData>();
                list.Add(data);
                chatListMap.Add(data.groupData.roomId, list);
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED.refreshChatTagList);
            }
        }
    }
    #endregion
    //保存主场景显示的聊天记录
    private void disposeChatDataInMainScene(ResChatInfoRes res)
    {
        // Guild and group messages never reach the main-scene list.
        if (res.type != ChatType.GUILD && res.type != ChatType.GROUP)
        {
            //有语音播放文字不显示
            if (res.data.voice != null)
                return;

            // The oldest entry is removed before the add, so the list never exceeds five: with
            // five entries one is dropped, leaving four, then the new one makes five.
            if (chatDataListInMainScene.Count >= 5)
            {
                chatDataListInMainScene.RemoveAt(0);
            }
            chatDataListInMainScene.Add(res);
        }
    }

    //其他在场玩家的头像url保存
    private void disposePlayerUrlHead(ChatCellData data)
    {
        // A head image is requested only for a real other player who is not a friend and has a
        // non-zero headType.
        if (data.playerData == null)
            return;
        if (data.playerData.roldId == 0 || data.playerData.roldId == SingletonTemplate<PlayerInfo>.Singleton.roleId)
            return;

        if (SingletonTemplate<FriendService>.Singleton.getPlayerIsMyFriend(data.playerData.roldId))
            return;

        if (data.playerData.headType == 0)
            return;

        SingletonTemplate<OtherPlayerUrlHeadManager>.Singleton.RequesLoadHttpPhoto(data.playerData.roldId, data.playerData.headUrl);
    }

    public List<ChatCellData> getChatListByOnlyId(long onlyID)
    {
        // An existing key returns the stored list itself, so changes by the caller alter the
        // history; a missing key returns a new empty list that is not stored.
        if (chatListMap.ContainsKey(onlyID))
        {
            return chatListMap[onlyID];
        }
        else
        {
            return new List<ChatCellData>();
        }
    }

    public Dictionary<long, List<ChatCellData>> getchatListMap()
    {
        // Returns the live dictionary, not a copy.
        return chatListMap;
    }

    public int getChatListNum() {
        return chatListMap.Count;
    }
    public void setIndexForTag(long id)
    {
        mIndexForTag.setProperty(id);
    }

    public long getIndexForTag()
    {
        return mIndexForTag.getProperty();
    }

    public XProperty<long> getIndexProperty
    {
        get { return mIndexForTag; }
    }

    public void openPrivateChat(ChatTagData data)
    {
        // The window is opened only if it is not already open; after that the tag and type are
        // selected and the tab is added if it is missing.
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowMainChat))
        {
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowMainChat, null, UILayout.Center, UILayer.Popup);
        }
        setIndexForTag(data.id);
        chatType.setProperty(ChatType.PRIVATE);
        // Adding a tab creates no history list, so getChatListByOnlyId returns an empty list for
        // this id until a message arrives.
        addChatTagData(data);
    }

    private void addChatTagData(ChatTagData data)
    {
        if (!isHaveDataInChatTagList(data.id))
        {
            chatTagList.Add(data);
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED.refreshChatTagList);
        }
    }

    private bool isHaveDataInChatTagList(long id)
    {
        // Linear search by id; only addChatTagData uses it as a duplicate guard.
        foreach (ChatTagData data in chatTagList)
        {
            if (data.id == id)
            {
                return true;
            }
        }

        return false;
    }

    public ChatTagData getChatTagData(long id)
    {
        // Returns the first tab with this id, or null if there is none.
        foreach (ChatTagData data in chatTagList)
        {
            if (data.id == id)
            {
                return data;
            }
        }

        return null;
    }

    public void removeChatTagData(long id)
    {
        // Removes the first matching tab found from the end; the unread queue for this id is left
        // untouched.
        for (int i = chatTagList.Count - 1; i >= 0; i--)
        {
            if (chatTagList[i].id == id)
            {
                chatTagList.Remove(chatTagList[i]);
                i--;
                break;
            }
        }
        chatListMap.Remove(id);
        // The selection resets to the world channel even if the removed tab was not selected, and
        // the refresh event is sent even when no tab matched.
        setIndexForTag((long)ChatTagType.WORLD);
        chatType.setProperty(ChatType.WORLD);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED.refreshChatTagList);
    }

    public ChatTagData setChatTagData(long id, string name, int headId, int state, int rank, string headUrl, int headType)
    {
        // Argument order follows the constructor (headId before state); rank is stored as
        // rankValue.
        return new ChatTagData(id, name, headId, state, rank, headUrl, headType);
    }
}

/// <summary>
/// One chat tab; for private tabs created by ChatService, id is the partner's role id and state is
/// 1.
/// </summary>
public class ChatTagData
{
    public long id;
    public string name;
    public int state;
    public int headId;
    public int rankValue;
    public string headUrl;
    public int headType;
    public ChatTagData(long id, string name, int headId, int state, int rank, string headUrl, int headType)
    {
        this.id = id;
        this.name = name;
        this.headId = headId;
        this.state = state;
        this.rankValue = rank;
        this.headUrl = headUrl;
        this.headType = headType;
    }
}
