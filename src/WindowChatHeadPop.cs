/*
 * onShow reads the Hashtable parameter, moves the panel onto the clicked head when one is given,
 * and shows the player's name and head. The "data" entry must be present, because its fields are
 * read without a check. Each button acts on the stored player and closes the pop-up.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pop-up at a clicked head, opened with a table holding "data" (the player as a ChatTagData) and
/// "obj" (the clicked head): it shows the player and offers their profile, a friend request
/// (when not yet a friend) and a private chat.
/// </summary>
public class WindowChatHeadPop : BaseUIWindow
{
    Button mBtnBg;
    Transform mObjPanel;
    Image mImgHead;
    Text mTxtName;
    Button mBtnInfo;
    Button mBtnAddFriend;
    Button mBtnChat;

    ChatTagData data;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnBg = getComponent<Button>(0);
        mObjPanel = getComponent<Transform>(1);
        mImgHead = getComponent<Image>(2);
        mTxtName = getComponent<Text>(3);
        mBtnInfo = getComponent<Button>(4);
        mBtnAddFriend = getComponent<Button>(5);
        mBtnChat = getComponent<Button>(6);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnBg = null;
        mObjPanel = null;
        mImgHead = null;
        mTxtName = null;
        mBtnInfo = null;
        mBtnAddFriend = null;
        mBtnChat = null;
        // The stored player is dropped with the components.
        data = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnBg, onClose);
        addButtonListener(mBtnInfo, onBtnInfoClick);
        addButtonListener(mBtnAddFriend, onBtnAddFriendClick);
        addButtonListener(mBtnChat, onBtnChatClick);
    }

    protected override void onShow()
    {
        base.onShow();
        // A null parameter throws on this lookup, while a missing "obj" only skips the move.
        Hashtable ht = mWinParam as Hashtable;
        data = ht["data"] as ChatTagData;
        GameObject obj = ht["obj"] as GameObject;
        if (obj != null)
            mObjPanel.position = obj.transform.position;
        setText(mTxtName, data.name);
        SingletonTemplate<Res>.Singleton.setHead(mImgHead, data.id, data.headId, data.headUrl, data.headType);
        // The friend button is hidden for players who are already friends.
        mBtnAddFriend.gameObject.SetActive(!SingletonTemplate<FriendService>.Singleton.getPlayerIsMyFriend(data.id));
    }

    void onBtnInfoClick()
    {
        Hashtable param = new Hashtable();
        param.Add("roleId", data.id);
        // The id goes into the table before the pop-up closes; the profile opens as a full scene
        // and reads the key "roleId".
        onClose();
        SingletonTemplate<WindowManager>.Singleton.openFullScene(WinNames.WindowPersonalInfo, param);
    }

    void onBtnAddFriendClick()
    {
        SingletonTemplate<FriendService>.Singleton.reqAddFriend(data.id);
        onClose();
    }

    void onBtnChatClick()
    {
        // The tag is kept in a local so the call made after onClose does not rely on the field,
        // which clearComponents sets to null.
        ChatTagData tag = data;
        onClose();
        SingletonTemplate<ChatService>.Singleton.openPrivateChat(tag);
    }
}
