/*
 * Clears the input each time the window is shown. Emoji picks arrive only as
 * ED_type.SelectBiaoQingResp events while this window is listening, and each one appends a tag to
 * the end of the text, not at the cursor. Send builds a word-type ChatCellData carrying the
 * player's own profile, adds the receiver for private chat, and posts it on the channel
 * ChatService holds at that moment.
 */
using Message;
using UnityEngine.UI;

/// <summary>
/// Text editor of the chat: the emoji button opens WindowChatBiaoqing, whose pick is appended as
/// "&lt;id/&gt;"; send posts the text through ChatService to the channel selected in the chat
/// window (to the tag's player on a private tag) and closes.
/// </summary>
public class WindowChatMessageNew : BaseUIWindow
{
    InputField mInputContent;
    Button mBtnSend;
    Button mBtnBiaoqing;
    Button mBtnClose;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mInputContent = getComponent<InputField>(0);
        mBtnSend = getComponent<Button>(1);
        mBtnBiaoqing = getComponent<Button>(2);
        mBtnClose = getComponent<Button>(3);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mInputContent = null;
        mBtnSend = null;
        mBtnBiaoqing = null;
        mBtnClose = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnSend, onBtnSendClick);
        addButtonListener(mBtnBiaoqing, onBtnBiaoqingClick);
        addButtonListener(mBtnClose, onClose);
        SingletonTemplate<GED>.Singleton.ED.addListener(ED_type.SelectBiaoQingResp, onBiaoqingSelected);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED_type.SelectBiaoQingResp, onBiaoqingSelected);
    }

    protected override void onShow()
    {
        base.onShow();
        mInputContent.text = string.Empty;
    }

    void onBiaoqingSelected(BaseEvent e)
    {
        // Example: the text "hi" and the pick "12" give "hi<12/>". Event data that is not a string
        // gives "</>".
        mInputContent.text += "<" + (e.Data as string) + "/>";
    }

    void onBtnBiaoqingClick()
    {
        // The picker opens with a null parameter, so it keeps its default position;
        // WindowChatBiaoqing moves its panel only for a Vector3.
        SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowChatBiaoqing, null, UILayout.Center, UILayer.Popup);
    }

    void onBtnSendClick()
    {
        string content = mInputContent.text;
        // Text made only of whitespace is not sent. Text that is sent goes out untrimmed.
        if (string.IsNullOrEmpty(content) || content.Trim().Length == 0)
            return;
        ChatService chat = SingletonTemplate<ChatService>.Singleton;
        PlayerInfo me = SingletonTemplate<PlayerInfo>.Singleton;
        ChatCellData data = new ChatCellData();
        data.type = ChatCellType.WORD;
        data.playerData = new ChatPlayerData();
        data.playerData.roldId = me.roleId;
        data.playerData.name = me.name;
        data.playerData.sex = me.sex;
        data.playerData.headId = me.headId;
        data.playerData.headUrl = me.headUrl;
        data.playerData.headType = me.headType;
        data.playerData.rankValue = me.rankValue;
        data.word = new ChatWordCellData();
        data.word.content = content;
        // The channel is read at send time, so switching channels while typing changes where the
        // text goes.
        ChatType type = chat.chatType.getProperty();
        if (type == ChatType.PRIVATE)
        {
            // The receiver is the tag at the chat's current tag index. Without one nothing is sent
            // and the window stays open.
            ChatTagData tag = chat.getChatTagData(chat.getIndexForTag());
            if (tag == null)
                return;
            data.toData = new ChatToPlayerData();
            data.toData.toRoleId = tag.id;
            data.toData.toName = tag.name;
            data.toData.headId = tag.headId;
            data.toData.headUrl = tag.headUrl;
            data.toData.headType = tag.headType;
            data.toData.toRankValue = tag.rankValue;
        }
        chat.reqSendChatInfo(type, data);
        onClose();
    }
}
