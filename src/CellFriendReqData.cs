/*
 * Draws one incoming friend request and handles accept, reject and viewing the sender's profile.
 * onShow takes a PlayerForFriendInfo, and initCell fills in the name, level, sex and head. Accept
 * and reject first check whether the sender is already a friend. If so, the request is dropped
 * locally and a count-change event is raised instead of contacting the server.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Message;

public class CellFriendReqData : SampleUICell
{
    GameObject mCellFriendData;
    Image mImgHead;
    Text mTxtName;
    Text mTxtRank;
    Image mImgRank;
    Button mBtnYes;
    Button mBtnNo;
    Button btnZone;
    Image imgsex;

    PlayerForFriendInfo info;

    void initComponents()
    {
        mCellFriendData = getGameobject(0);
        mImgHead = getComponent<Image>(1);
        mTxtName = getComponent<Text>(2);
        mTxtRank = getComponent<Text>(3);
        mImgRank = getComponent<Image>(4);
        // The rank image is hidden at setup; the rank text shows the level instead.
        mImgRank.gameObject.SetActive(false);
        mBtnYes = getComponent<Button>(6);
        mBtnNo = getComponent<Button>(7);
        btnZone = getComponent<Button>(8);
        imgsex = getComponent<Image>(9);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
        addButtonListener(mBtnYes, onBtnYesClick);
        addButtonListener(mBtnNo, onBtnNoClick);
        addButtonListener(btnZone, onBtnZone);
    }

    void onBtnYesClick()
    {
        // When the two are already friends, this shows tip 1124, removes the role from reqAddList
        // and dispatches FriendAddCntChanged so request-count listeners can update.
        if (FriendService.Singleton.getPlayerIsMyFriend(this.info.roleId))
        {
            PublicWindowManager.Singleton.openTipWindow(1124, 2);
            FriendService.Singleton.removeFromFriendList(this.info.roleId, FriendService.Singleton.reqAddList);
            GED.Singleton.ED.dispatchEvent(EventEnum.FriendAddCntChanged);
        }
        else
        {
            // Passing true accepts this sender's request.
            FriendService.Singleton.reqAccepetFriendOnekey(this.info.roleId, true);
        }
    }

    void onBtnNoClick()
    {
        if (FriendService.Singleton.getPlayerIsMyFriend(this.info.roleId))
        {
            PublicWindowManager.Singleton.openTipWindow(1124, 2);
            FriendService.Singleton.removeFromFriendList(this.info.roleId, FriendService.Singleton.reqAddList);
            GED.Singleton.ED.dispatchEvent(EventEnum.FriendAddCntChanged);
        }
        else
        {
            // Passing false rejects it through the same request that accepts.
            FriendService.Singleton.reqAccepetFriendOnekey(this.info.roleId, false);
        }
    }

    void onBtnZone()
    {
        // The "ui" entry names the profile window; "param" carries the sender's roleId and the
        // friend window as lastWindow.
        Hashtable table = new Hashtable();
        table.Add("ui", WinNames.WindowPersonalInfo);
        Hashtable param = new Hashtable();
        param.Add("roleId", info.roleId);
        param.Add("lastWindow", WinNames.WindowFriendMain);
        table.Add("param", param);
        GameManager.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, table);
    }

    protected override void onShow()
    {
        base.onShow();

        // When the first datum has another type, the previous info is kept and drawn again.
        if (mDatas != null && mDatas[0] is PlayerForFriendInfo)
        {
            info = mDatas[0] as PlayerForFriendInfo;
        }

        initCell();
    }

    void initCell()
    {
        setText(mTxtName, info.name);
        // Language entry 1125 is used as a format string that receives the level.
        setText(mTxtRank, string.Format(BeanFactory.getLanguageContent(1125), info.level));
        Res.Singleton.SetImageSprite(imgsex, PlayerInfo.Singleton.getSexImgName(info.sex));


        // Head type 0 takes the icon from the head bean for headIcon. Any other type goes to
        // setOtherPlayerHead with the roleId, icon, custom head and type.
        if (info.headType == 0)
        {
            var head = BeanFactory.getHeadBean(info.headIcon);
            Res.Singleton.SetImageSprite(mImgHead, head.t_icon);
        }
        else
        {
            Res.Singleton.setOtherPlayerHead(mImgHead, info.roleId, info.headIcon, info.userHead, info.headType);
        }
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mCellFriendData = null;
        mImgHead = null;
        mTxtName = null;
        mTxtRank = null;
        mImgRank = null;
        mBtnYes = null;
        mBtnNo = null;
        btnZone = null;
        imgsex = null;
    }


}
