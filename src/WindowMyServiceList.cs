/*
 * Child window that lists servers passed in as a list of hashtables. Each entry becomes a
 * CellServerListItem in the vertical grid. The entry whose id matches ServiceListManager's last
 * server id is also shown alone in the horizontal container. Both cell template objects are hidden
 * after their containers are displayed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WindowMyServiceList : BaseUIChildWindow
{
    SampleContainer mContainerHorizon;
    GameObject mCellMyServiceInfo;

    SampleContainer mContainerGridVertical;
    GameObject mCellServiceInfo;

    List<Hashtable> serviceList;
    Hashtable lastServiceData;

    protected override void cacheComponents()
    {
        base.cacheComponents();

        // The component list must keep the order 0 to 3 used here.
        mContainerHorizon = getComponent<SampleContainer>(0);
        mCellMyServiceInfo = getGameobject(1);

        mContainerGridVertical = getComponent<SampleContainer>(2);
        mCellServiceInfo = getGameobject(3);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainerHorizon = null;
        mCellMyServiceInfo = null;

        mContainerGridVertical = null;
        mCellServiceInfo = null;
    }

    protected override void addListeners()
    {

        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        // A null parameter keeps the list from a previous show.
        if (mWinParam != null)
        {

            serviceList = mWinParam as List<Hashtable>;
        }
        // With no servers, the grid template is hidden and the last-server row is left as it was.
        if(serviceList == null || serviceList.Count == 0)
        {
            mCellServiceInfo.SetActive(false);
            return;
        }
        List<SampleCell> cellDataList = new List<SampleCell>();
        lastServiceData = null;
        foreach(var data in serviceList)
        {
            // If several entries share the last id, the final one wins; when the last id is empty,
            // nothing matches.
            if(!SingletonTemplate<ServiceListManager>.Singleton.lastServiceID.isNullOrEmpty() && data.HashToString("id") == SingletonTemplate<ServiceListManager>.Singleton.lastServiceID)
            {
                lastServiceData = data;
            }
            SampleCell cellData = SampleCell.create<CellServerListItem>(mCellServiceInfo, this, null, data);
            cellDataList.Add(cellData);
        }
        mContainerGridVertical.setDatas(cellDataList);
        mContainerGridVertical.display();
        mCellServiceInfo.SetActive(false);

        creatMyService();
    }

    void creatMyService()
    {
        // The row is hidden when no last server is recorded or when that id is absent from the
        // servers passed in.
        if (SingletonTemplate<ServiceListManager>.Singleton.lastServiceID.isNullOrEmpty() || lastServiceData == null)
        {
            mCellMyServiceInfo.SetActive(false);
            return;
        }

        List<SampleCell> cellDataList = new List<SampleCell>();
        SampleCell cellData = SampleCell.create<CellServerListItem>(mCellMyServiceInfo, this, null, lastServiceData);
        cellDataList.Add(cellData);
        mContainerHorizon.setDatas(cellDataList);
        mContainerHorizon.display();
        mCellMyServiceInfo.SetActive(false);
    }
}
