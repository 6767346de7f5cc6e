/*
 * Renders one row of the friend list from a PlayerForFriendInfo and connects its buttons to
 * profile, chat, gift and gold actions. addListeners fetches the child components before it
 * attaches click handlers, so it must run before onShow fills the row. onShow takes the row data,
 * and initCell reads FriendService state to decide how the row behaves. For a friend, chat opens a
 * private chat and the gift and gold buttons can be used. For anyone else, chat sends an add
 * request and gift and gold are greyed. A global FriendSendGoldChanged event lets the gold button
 * grey itself after a send without redrawing the whole row.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;
using Message;

public class CellFriendData : SampleUICell
{
    Image mImgSex;
    Image mImgHead;
    Text mTxtName;
    Text mTxtLevel;
    Text mTxtContent;
    Text mTxtState;
    Button mBtnZone;
    Button mBtnChat;
    Button mBtnGiveGift;
    Button mBtnGiveGold;
    GameObject objOffline;
    Image imgGiveGift;
    Image imgGiveGold;
    Image imgChat;

    PlayerForFriendInfo info;
    bool isMyFriend;

    /// <summary>
    /// Slots 7, 8 and 9 each yield both a Button and the Image on it, so the same child is both
    /// clicked and greyed.
    /// </summary>
    void initComponents()
    {
        mImgSex = getComponent<Image>(0);
        mImgHead = getComponent<Image>(1);
        mTxtName = getComponent<Text>(2);
        mTxtLevel = getComponent<Text>(3);
        mTxtContent = getComponent<Text>(4);
        mTxtState = getComponent<Text>(5);
        mBtnZone = getComponent<Button>(6);
        mBtnChat = getComponent<Button>(7);
        imgChat = getComponent<Image>(7);
        mBtnGiveGift = getComponent<Button>(8);
        imgGiveGift = getComponent<Image>(8);
        mBtnGiveGold = getComponent<Button>(9);
        imgGiveGold = getComponent<Image>(9);
        objOffline = getGameobject(10);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
        addButtonListener(mBtnGiveGold, onBtnSendGold);
        addButtonListener(mBtnZone, onBtnZone);
        addButtonListener(mBtnChat, onBtnChat);
        addButtonListener(mBtnGiveGift, onBtnGive);
        // Subscribed here and removed in removeListeners; the handler compares roleIds, so only
        // the matching row reacts.
        GED.Singleton.ED.addListener(EventEnum.FriendSendGoldChanged, setSendGoldBtnState);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(EventEnum.FriendSendGoldChanged, setSendGoldBtnState);
    }

    void setSendGoldBtnState(BaseEvent e)
    {
        if (mBtnGiveGold == null)
        {
            return;
        }
        if (e.Data == null)
        {
            return;
        }
        // The event data is the receiving roleId boxed as a long. For example, sending gold to
        // role 42 greys and disables the gold button only on the row whose info.roleId is 42.
        long id = (long)e.Data;
        if (id == info.roleId)
        {
            mBtnGiveGold.enabled = false;
            Tools.ImageGreyToggle(imgGiveGold, true);
        }
    }

    void onBtnSendGold()
    {
        // The target role is stored on MallStoreService, and the request then reads it back from
        // that shared field.
        MallStoreService.Singleton.toRoleId = info.roleId;
        FriendService.Singleton.reqSendGold(MallStoreService.Singleton.toRoleId);
    }

    void onBtnZone()
    {
        // The "ui" entry names the window to open. The "param" entry carries the roleId to show
        // and lastWindow set to the friend window.
        Hashtable table = new Hashtable();
        table.Add("ui", WinNames.WindowPersonalInfo);
        Hashtable param = new Hashtable();
        param.Add("roleId", info.roleId);
        param.Add("lastWindow", WinNames.WindowFriendMain);
        table.Add("param", param);
        GameManager.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, table);
    }

    void onBtnChat()
    {
        // isMyFriend is set by initCell, so this branch follows the friendship state from when the
        // row was last drawn.
        if (isMyFriend)
        {
            // Switches to the main game state, opens the private chat with this player's details,
            // then closes the friend window.
            GameManager.Singleton.loadScene("UIScene", GameManager.GameState.Main);
            ChatTagData data = new ChatTagData(info.roleId, info.name, info.headIcon, info.state, info.rankValue, info.userHead, info.headType);
            ChatService.Singleton.openPrivateChat(data);

            WindowManager.Singleton.close(WinNames.WindowFriendMain);
        }
        else
        {
            FriendService.Singleton.reqAddFriend(info.roleId, string.Empty);
        }
    }

    void onBtnGive()
    {
        // Uses the same shared target field as the gold button. The mall callback opens the store
        // in Send mode, and only when the store is not already open.
        MallStoreService.Singleton.toRoleId = info.roleId;
        // 请求说要赠送的物品列表
        MallStoreService.Singleton.reqOpenMall((int)ShopType.Mall, () =>
        {
            if (!WindowManager.Singleton.isWindowOpen(WinNames.WindowMallStore))
            {
                Hashtable table = new Hashtable();
                table.Add("ui", WinNames.WindowMallStore);
                table.Add("param", MallCellIsBuyOrSend.Send);
                GameManager.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, table);
            }
        });
    }

    protected override void onShow()
    {
        base.onShow();

        // If the first datum is not a PlayerForFriendInfo, info keeps its previous value and the
        // row is redrawn with it.
        if (mDatas != null && mDatas[0] is PlayerForFriendInfo)
        {
            info = mDatas[0] as PlayerForFriendInfo;
        }
        initCell();
    }

    void initCell()
    {
        setText(mTxtName, info.name);
        setText(mTxtContent, info.recent);
        setText(mTxtState, FriendService.Singleton.getPlayerState(info.state));
        setText(mTxtLevel, string.Format("LV.{0}", info.level));
        Res.Singleton.SetImageSprite(mImgSex, PlayerInfo.Singleton.getSexImgName(info.sex));
        Res.Singleton.setFriendHead(mImgHead, info.roleId, info.headIcon, info.userHead, info.headType);
        isMyFriend = FriendService.Singleton.getPlayerIsMyFriend(info.roleId);
        // The chat icon sprite depends on friendship, matching the chat-or-add behaviour of
        // onBtnChat.
        string imgName = isMyFriend ? "atlas_friends;hylb-tb07" : "atlas_friends;hylb-tb11";
        Tools.ImageGreyToggle(imgGiveGift, !isMyFriend);
        Tools.ImageGreyToggle(imgGiveGold, !isMyFriend);
        // For a friend, the gold image is greyed again when the role is listed in getFreeGoldRole,
        // which overrides the line above. For example, such a friend shows an active gift button
        // but a greyed, disabled gold button.
        if (isMyFriend)
        {
            Tools.ImageGreyToggle(imgGiveGold, FriendService.Singleton.getFreeGoldRole.Contains(info.roleId));
        }
        mBtnGiveGift.enabled = isMyFriend;
        mBtnGiveGold.enabled = isMyFriend && (!FriendService.Singleton.getFreeGoldRole.Contains(info.roleId));
        Res.Singleton.SetImageSprite(imgChat, imgName);
        // The offline marker and the greyed head both follow only the Offline state.
        objOffline.SetActive(info.state == (int)PlayerState.Offline);
        Tools.ImageGreyToggle(mImgHead, info.state == (int)PlayerState.Offline);
    }

    public override void onDestroy()
    {
        // Drops the component references after base teardown.
        base.onDestroy();
        mImgSex = null;
        mImgHead = null;
        mTxtName = null;
        mTxtLevel = null;
        mTxtContent = null;
        mTxtState = null;
        mBtnZone = null;
        mBtnChat = null;
        mBtnGiveGift = null;
        mBtnGiveGold = null;
        imgGiveGift = null;
        imgGiveGold = null;
        imgChat = null;
        objOffline = null;
    }



}
