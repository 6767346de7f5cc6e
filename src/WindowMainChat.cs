/*
 * Shows the chat tags and the messages of the channel selected through ChatService's index
 * property. Opening sends reqChatRead, builds the tag list and binds to that property, so a
 * channel change redraws the messages. refreshChatTagList rebuilds the tags and then the messages,
 * while refreshChat rebuilds only the messages. Every redraw recreates all cells and scrolls to
 * the last one.
 */
using System.Collections.Generic;
using Message;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Chat window: the tags (world, team while in a team, one per private chat) on the left, the
/// selected channel's messages from ChatService on the right; the input button opens the text
/// editor (WindowChatMessageNew) that sends to the selected channel.
/// </summary>
public class WindowMainChat : BaseUIWindow
{
    Button mBtnClose;
    SampleContainer mContainerTag;
    GameObject mCellTag;
    GameObject mCellPlayerTag;
    SampleContainer mContainerChat;
    GameObject mCellWord;
    GameObject mCellVoice;
    GameObject mCellSystem;
    Button mBtnInput;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnClose = getComponent<Button>(0);
        mContainerTag = getComponent<SampleContainer>(1);
        mCellTag = getGameobject(2);
        mCellPlayerTag = getGameobject(3);
        mContainerChat = getComponent<SampleContainer>(4);
        mCellWord = getGameobject(5);
        mCellVoice = getGameobject(6);
        mCellSystem = getGameobject(7);
        mBtnInput = getComponent<Button>(8);
        mCellTag.SetActive(false);
        // All five cell objects are handed to SampleCell.create by the refresh methods and stay
        // hidden themselves.
        mCellPlayerTag.SetActive(false);
        mCellWord.SetActive(false);
        mCellVoice.SetActive(false);
        mCellSystem.SetActive(false);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        mContainerTag = null;
        mCellTag = null;
        mCellPlayerTag = null;
        mContainerChat = null;
        mCellWord = null;
        mCellVoice = null;
        mCellSystem = null;
        mBtnInput = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
        addButtonListener(mBtnInput, onBtnInputClick);
        SingletonTemplate<GED>.Singleton.ED.addListener(ED.refreshChat, refreshChat);
        SingletonTemplate<GED>.Singleton.ED.addListener(ED.refreshChatTagList, refreshTags);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.refreshChat, refreshChat);
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.refreshChatTagList, refreshTags);
    }

    protected override void onShow()
    {
        base.onShow();
        SingletonTemplate<ChatService>.Singleton.reqChatRead();
        refreshTags(null);
        bindProperty<long>(SingletonTemplate<ChatService>.Singleton.getIndexProperty, onTagChanged, true);
    }

    void refreshTags(BaseEvent e)
    {
        List<SampleCell> cells = new List<SampleCell>();
        // The first tag is always created and the second only while TeamService.isHaveTeam is
        // true. After them comes one player tag per ChatService.chatTagList entry, in that list's
        // order.
        cells.Add(SampleCell.create<CellChatTagWorldAndTeam>(mCellTag, this, null, 10000L));
        if (SingletonTemplate<TeamService>.Singleton.isHaveTeam())
            cells.Add(SampleCell.create<CellChatTagWorldAndTeam>(mCellTag, this, null, 20000L));
        foreach (ChatTagData tag in SingletonTemplate<ChatService>.Singleton.chatTagList)
            cells.Add(SampleCell.create<CellChatPlayerTag>(mCellPlayerTag, this, null, tag.id));
        mContainerTag.setDatas(cells);
        mContainerTag.display();
        // The messages are redrawn after every tag rebuild as well.
        refreshChat(null);
    }

    void onTagChanged(long id)
    {
        refreshChat(null);
    }

    void refreshChat(BaseEvent e)
    {
        long roleId = SingletonTemplate<PlayerInfo>.Singleton.roleId;
        // getIndexForTag picks the channel, and each of its messages becomes at most one cell.
        List<ChatCellData> list = SingletonTemplate<ChatService>.Singleton.getChatListByOnlyId(SingletonTemplate<ChatService>.Singleton.getIndexForTag());
        List<SampleCell> cells = new List<SampleCell>();
        foreach (ChatCellData data in list)
        {
            // Marks the player's own messages by comparing the sender's roldId with
            // PlayerInfo.roleId. It is false when there is no sender.
            bool isMe = data.playerData != null && data.playerData.roldId == roleId;
            // The order of checks matters. A SYSTEM type or a missing sender always gives a system
            // cell, even for voice or text; VOICE is checked next; text gets a cell only when word
            // is set, so a message matching none of these adds no cell.
            if (data.type == ChatCellType.SYSTEM || data.playerData == null)
            {
                cells.Add(SampleCell.create<CellUIChatSystem>(mCellSystem, this, null, data.systemData));
            }
            else if (data.type == ChatCellType.VOICE)
            {
                // Voice and text cells each get a wrapper holding the content, the sender and the
                // isMe flag.
                CellUIChatVoice.VoiceData voice = new CellUIChatVoice.VoiceData();
                voice.voiceData = data.voice;
                voice.playerData = data.playerData;
                voice.isMe = isMe;
                cells.Add(SampleCell.create<CellUIChatVoice>(mCellVoice, this, null, voice));
            }
            else if (data.word != null)
            {
                CellUIChatWord.TextData word = new CellUIChatWord.TextData();
                word.wordData = data.word;
                word.playerData = data.playerData;
                word.isMe = isMe;
                cells.Add(SampleCell.create<CellUIChatWord>(mCellWord, this, null, word));
            }
        }
        mContainerChat.setDatas(cells);
        mContainerChat.display();
        // Scrolls to the last cell, for example index 2 when there are three messages.
        mContainerChat.goToIndex(cells.Count - 1);
    }

    void onBtnInputClick()
    {
        SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowChatMessageNew, null, UILayout.Center, UILayer.Popup);
    }
}
