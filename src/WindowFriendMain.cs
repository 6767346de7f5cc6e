/*
 * Lists friend-related players by tab and keeps the list current. A tab change stores its index in
 * listType and redraws. Six events, among them friend deletion, unfollowing and changes in add
 * requests or gold sent, all redraw through refresh. Each redraw rebuilds every cell from
 * FriendService and updates the marker on the request button.
 */
using System.Collections.Generic;
using Message;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Friends (full scene): tabs 0 friends, 1 hidden lovers, 2 blacklist list FriendService's players
/// as CellFriendData cells; buttons open the search, the add-request list (with a red point while
/// requests wait) and the invite windows.
/// </summary>
public class WindowFriendMain : BaseUIWindow
{
    UGUITabGroup mTabGroup;
    SampleContainer mContainer;
    GameObject mCellFriend;
    Button mBtnFind;
    Button mBtnReqList;
    GameObject mObjReqPoint;
    Button mBtnInvite;

    /// <summary>
    /// Tab index handed straight to FriendService.getListSortByOnline. It starts at 0, the friends
    /// tab, and keeps its last value between redraws.
    /// </summary>
    int listType;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mTabGroup = getComponent<UGUITabGroup>(0);
        mContainer = getComponent<SampleContainer>(1);
        mCellFriend = getGameobject(2);
        mBtnFind = getComponent<Button>(3);
        mBtnReqList = getComponent<Button>(4);
        mObjReqPoint = getGameobject(5);
        mBtnInvite = getComponent<Button>(6);
        // The cell object is handed to every SampleCell.create in display and stays hidden itself.
        mCellFriend.SetActive(false);
        mTabGroup.OnSelected(onTabSelected);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mTabGroup = null;
        mContainer = null;
        mCellFriend = null;
        mBtnFind = null;
        mBtnReqList = null;
        mObjReqPoint = null;
        mBtnInvite = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnFind, onBtnFindClick);
        addButtonListener(mBtnReqList, onBtnReqListClick);
        addButtonListener(mBtnInvite, onBtnInviteClick);
        // Every event below leads to a full redraw of the current tab, and removeListeners must
        // take off each of the six with the same handler.
        GED.Singleton.ED.addListener(ED.DeleteFriendRefushWindow, refresh);
        GED.Singleton.ED.addListener(ED.CancelFollowPlayerSuc, refresh);
        GED.Singleton.ED.addListener(101054, refresh);
        GED.Singleton.ED.addListener(101055, refresh);
        GED.Singleton.ED.addListener(EventEnum.FriendAddCntChanged, refresh);
        GED.Singleton.ED.addListener(EventEnum.FriendSendGoldChanged, refresh);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(ED.DeleteFriendRefushWindow, refresh);
        GED.Singleton.ED.removeListener(ED.CancelFollowPlayerSuc, refresh);
        GED.Singleton.ED.removeListener(101054, refresh);
        GED.Singleton.ED.removeListener(101055, refresh);
        GED.Singleton.ED.removeListener(EventEnum.FriendAddCntChanged, refresh);
        GED.Singleton.ED.removeListener(EventEnum.FriendSendGoldChanged, refresh);
    }

    protected override void onShow()
    {
        base.onShow();
        // Opening shows the tab held in listType, which is the friends list on a first opening.
        openPlayerPropertyWindow();
        display();
    }

    void onTabSelected(int index)
    {
        listType = index;
        display();
    }

    void refresh(BaseEvent e)
    {
        display();
    }

    void display()
    {
        // A null list from the service gives an empty container rather than an error.
        List<PlayerForFriendInfo> list = FriendService.Singleton.getListSortByOnline(listType);
        List<SampleCell> cells = new List<SampleCell>();
        if (list != null)
        {
            foreach (PlayerForFriendInfo info in list)
                cells.Add(SampleCell.create<CellFriendData>(mCellFriend, this, null, info));
        }
        mContainer.setDatas(cells);
        mContainer.display();
        List<PlayerForFriendInfo> reqs = FriendService.Singleton.reqAddList;
        // The marker shows only while at least one request waits, and a null list counts as none.
        // For example, 2 requests show it and 0 hide it.
        mObjReqPoint.SetActive(reqs != null && reqs.Count > 0);
    }

    void onBtnFindClick()
    {
        WindowManager.Singleton.open(WinNames.WindowFindFriend, null, UILayout.Center, UILayer.Popup);
    }

    void onBtnReqListClick()
    {
        WindowManager.Singleton.open(WinNames.WindowFriendReqAddList, null, UILayout.Center, UILayer.Popup);
    }

    void onBtnInviteClick()
    {
        WindowManager.Singleton.open(WinNames.WindowFriendInvite, null, UILayout.Center, UILayer.Popup);
    }
}
