/*
 * A list cell for one private-chat conversation tab. addListeners looks up the child components
 * first, then wires the toggle, the close button, the friend-chat-message event and ChatService's
 * selected-index property; removeListeners unhooks the event and the property. onShow reads the
 * tag id from the first data item, matches the toggle to the selected tag in ChatService and fills
 * the name, head, state and unread marker from that tag's data. Turning the toggle on writes this
 * id back to ChatService, and every tag cell listening on that property then sets isOn to whether
 * the new index equals its own id.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;
using System;

public class CellChatPlayerTag : SampleUICell
{
    #region variables
    Toggle mtogCell;
    Text mTxtName;
    Image mImgHeadIcon;
    Text mTxtGameState;
    Button mBtnCloseCell;
    GameObject imgPoint;
    long tagId;
    #endregion

    public CellChatPlayerTag()
    {
    }

    private void initComponents()
    {
        // Indices follow the cell's registered component order; entry 5 is fetched as a GameObject
        // rather than a component.
        mtogCell = getComponent<Toggle>(0);
        mTxtName = getComponent<Text>(1);
        mImgHeadIcon = getComponent<Image>(2);
        mTxtGameState = getComponent<Text>(3);
        mBtnCloseCell = getComponent<Button>(4);
        imgPoint = getGameobject(5);
        // The unread marker starts hidden until showUnreadChat decides otherwise.
        imgPoint.SetActive(false);
    }

    protected override void addListeners()
    {
        base.addListeners();
        // Components must exist before the listener registrations below, which pass them in.
        initComponents();
        addToggleListener(mtogCell, togListenerAction);
        addButtonListener(mBtnCloseCell, btnListenerAction);
        SingletonTemplate<GED>.Singleton.ED.addListener(GameEvent.FRIEND_CHAT_MSG, showUnreadChat);
        SingletonTemplate<ChatService>.Singleton.getIndexProperty.addListener(setTogState);

    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(GameEvent.FRIEND_CHAT_MSG, showUnreadChat);
        SingletonTemplate<ChatService>.Singleton.getIndexProperty.removeListener(setTogState);
    }

    protected override void onShow()
    {
        base.onShow();
        if (mDatas != null)
        {
            // With no data the previous tagId is kept, so a reshown cell keeps showing the same
            // tag.
            tagId = Convert.ToInt64(mDatas[0]);
        }
        if (SingletonTemplate<ChatService>.Singleton.getIndexForTag()== tagId)
        {
            mtogCell.isOn = true;
        }
        else
        {
            mtogCell.isOn = false;
        }
        initData();
    }

    private void setTogState(long index)
    {
        // mtogCell is null before initComponents runs and after onDestroy clears it.
        if (mtogCell== null)
        {
            return;
        }
        if (index == tagId)
        {
            mtogCell.isOn = true;
        }
        else
        {
            mtogCell.isOn = false;
        }
    }

    private void initData()
    {
        ChatTagData tag = SingletonTemplate<ChatService>.Singleton.getChatTagData(tagId);
        mTxtName.text = tag.name;
        SingletonTemplate<Res>.Singleton.setFriendHead(mImgHeadIcon, tag.id, tag.headId, tag.headUrl, tag.headType);
        mTxtGameState.text = SingletonTemplate<FriendService>.Singleton.getPlayerState(tag.state);
        // The close button is shown only on an unselected tab, so the open conversation cannot be
        // closed from its own cell.
        mBtnCloseCell.gameObject.SetActive(!mtogCell.isOn);
        // The head is greyed when the friend's state is OFFLINE.
        Tools.ImageGreyToggle(mImgHeadIcon, tag.state == FriendStatus.OFFLINE);
        // Passing null reuses the event handler to set the marker's initial state.
        showUnreadChat(null);
    }

    /// <summary>
    /// Handles FRIEND_CHAT_MSG for every tag, ignores the payload and re-reads the unread map under
    /// its own tagId. When this tag is the selected one its unread list is cleared first, so the
    /// marker stays hidden while that conversation is open. For example, one message to a
    /// background tag leaves Count at 1 and shows the marker.
    /// </summary>
    private void showUnreadChat(BaseEvent e)
    {
        if (!SingletonTemplate<ChatService>.Singleton.unReadChatMap.ContainsKey(tagId))
        {
            if (imgPoint != null)
            {
                imgPoint.SetActive(false);
            } 
            return;
        }
        if (SingletonTemplate<ChatService>.Singleton.getIndexForTag()== tagId)
        {
            SingletonTemplate<ChatService>.Singleton.unReadChatMap[tagId].Clear();
        }
        if (imgPoint!=null)
        {
            imgPoint.SetActive(SingletonTemplate<ChatService>.Singleton.unReadChatMap[tagId].Count > 0);
        }
        
    }

    /// <summary>
    /// Only the on transition changes ChatService. Disabling the toggle while it is on stops a
    /// click from turning it off again.
    /// </summary>
    private void togListenerAction(bool isOn)
    {
        if (isOn)
        {
            SingletonTemplate<ChatService>.Singleton.setIndexForTag(tagId);
            SingletonTemplate<ChatService>.Singleton.chatType.setProperty(ChatType.PRIVATE);
        }
        mBtnCloseCell.gameObject.SetActive(!isOn);
        mtogCell.enabled = !isOn;
    }

    private void btnListenerAction()
    {
        // The cell only asks ChatService to drop the tag; it does not remove itself.
        SingletonTemplate<ChatService>.Singleton.removeChatTagData(tagId);
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mtogCell = null;
        mTxtName = null;
        mImgHeadIcon = null;
        mTxtGameState = null;
        mBtnCloseCell = null;
        imgPoint = null;
    }
}
