/*
 * Shows the pending friend requests and redraws them whenever the add-request count changes. Each
 * display rebuilds one cell per entry of FriendService.reqAddList and shows the empty marker when
 * there are none.
 */
using System.Collections.Generic;
using Message;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Players asking to be friends (FriendService.reqAddList) as CellFriendReqData cells, which
/// accept or refuse them one by one.
/// </summary>
public class WindowFriendReqAddList : BaseUIWindow
{
    SampleContainer mContainer;
    GameObject mCellReq;
    Button mBtnClose;
    GameObject mObjEmpty;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainer = getComponent<SampleContainer>(0);
        mCellReq = getGameobject(1);
        mBtnClose = getComponent<Button>(2);
        mObjEmpty = getGameobject(3);
        // The request cell object is handed to each SampleCell.create and stays hidden itself.
        mCellReq.SetActive(false);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainer = null;
        mCellReq = null;
        mBtnClose = null;
        mObjEmpty = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
        // Besides opening, this event is the only redraw trigger, so a handled request leaves the
        // list only once the event is raised.
        GED.Singleton.ED.addListener(EventEnum.FriendAddCntChanged, refresh);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(EventEnum.FriendAddCntChanged, refresh);
    }

    protected override void onShow()
    {
        base.onShow();
        display();
    }

    void refresh(BaseEvent e)
    {
        display();
    }

    void display()
    {
        List<PlayerForFriendInfo> list = FriendService.Singleton.reqAddList;
        List<SampleCell> cells = new List<SampleCell>();
        // A null request list produces no cells instead of an error.
        if (list != null)
        {
            foreach (PlayerForFriendInfo info in list)
                cells.Add(SampleCell.create<CellFriendReqData>(mCellReq, this, null, info));
        }
        mContainer.setDatas(cells);
        mContainer.display();
        // The count is taken from the cells, not the list, so a null list and an empty one both
        // show the marker.
        mObjEmpty.SetActive(cells.Count == 0);
    }
}
