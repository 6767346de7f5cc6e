/*
 * A tab cell for the two fixed channels, whose id is compared with ChatService.WORLD_ID and
 * TEAM_ID. It listens on the same ChatService selected-index property as the private-chat tag
 * cells, so selecting any tab turns the others off through setTogState. Turning this tab on stores
 * its id as the selected index and sets the chat type to WORLD or TEAM.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Message;

public class CellChatTagWorldAndTeam : SampleUICell
{
    #region variables
    Toggle togCell;
    Text mTxtName;
    long id;
    #endregion

    public CellChatTagWorldAndTeam()
    {
    }

    private void initComponents()
    {
        togCell = getComponent<Toggle>(0);
        mTxtName = getComponent<Text>(1);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
        SingletonTemplate<ChatService>.Singleton.getIndexProperty.addListener(setTogState);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<ChatService>.Singleton.getIndexProperty.removeListener(setTogState);
    }

    protected override void onShow()
    {
        base.onShow();
        if (mDatas!=null)
        {
            // Without data the previous id is kept.
            id = Convert.ToInt64(mDatas[0]);
        }
        // Ids other than the two channel constants get an empty label.
        setText(mTxtName, setTagName(id));
        if (SingletonTemplate<ChatService>.Singleton.getIndexForTag()== id)
        {
            // The selected tab's toggle is disabled so a click cannot turn it off.
            togCell.isOn = true;
            togCell.enabled = false;
        }
        else
        {
            togCell.isOn = false;
            togCell.enabled = true;
        }
        // The toggle listener is attached after the initial isOn state is set above.
        addToggleListener(togCell, togListenerAction);
    }

    private void setTogState(long index)
    {
        if(togCell == null)
        {
            return;
        }
        // Only isOn follows the shared index here; enabled is changed in togListenerAction.
        if (index == id)
        {
            togCell.isOn = true;
        }
        else
        {
            togCell.isOn = false;
        }
    }

    private string setTagName(long type)
    {
        switch (type)
        {
            case  ChatService.WORLD_ID:
                return BeanFactory.getLanguageContent(1110);
            case ChatService.TEAM_ID:
                return BeanFactory.getLanguageContent(1111);
            default:
                return string.Empty;
        }
    }

    private void togListenerAction(bool isOn)
    {
        if (isOn)
        {
            SingletonTemplate<ChatService>.Singleton.setIndexForTag(id);
            // Any id other than WORLD_ID is treated as the team channel.
            if (id == ChatService.WORLD_ID)
            {
                SingletonTemplate<ChatService>.Singleton.chatType.setProperty(ChatType.WORLD);
            }
            else
            {
                SingletonTemplate<ChatService>.Singleton.chatType.setProperty(ChatType.TEAM);
            }
        }
        // Re-enabled when turned off, so an unselected tab can be chosen again.
        togCell.enabled = !isOn;
    }

    public override void onDestroy()
    {
        base.onDestroy();
        togCell = null;
        mTxtName = null;
    }
}
