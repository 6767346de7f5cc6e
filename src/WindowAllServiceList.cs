/*
 * Child window that lists every server passed to it. onShow reads the list from the window
 * parameter, clones the cached template cell once per server as a CellServerListItem, hands the
 * cells to the grid container to display, and then hides the template.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;

public class WindowAllServiceList : BaseUIChildWindow
{
    SampleContainer mContainerGridVertical;
    GameObject mCellServiceInfo;

    List<Hashtable> serviceList;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainerGridVertical = getComponent<SampleContainer>(0);
        mCellServiceInfo = getGameobject(1);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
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
        // A parameter that is not a List<Hashtable> becomes null through the `as` cast. A null
        // parameter leaves the list from an earlier show in place.
        if (mWinParam != null)
        { 
            serviceList = (mWinParam as List<Hashtable>);
        }
        if (serviceList == null || serviceList.Count==0)
        {
            // The template is hidden even when there is nothing to show, so it never appears as an
            // empty row.
            mCellServiceInfo.SetActive(false);
            return;
        }
        List<SampleCell> list = new List<SampleCell>();
        foreach (Hashtable server in serviceList)
        {
            // Each cell is built from the template with its server Hashtable as its only data
            // argument.
            SampleCell cell = SampleCell.create<CellServerListItem>(mCellServiceInfo, this, null, new object[] { server });
            list.Add(cell);
        }
        mContainerGridVertical.setDatas(list);
        mContainerGridVertical.display();
        // Hidden after the clones are made, so only the clones stay visible.
        mCellServiceInfo.SetActive(false);
    }

    
}
