/*
 * Server-selection window with three tabs. onShow copies ServiceListManager's server list and
 * sorts the entries into a recommended list (serviceState 4) and a list of entries flagged
 * IsHaveMe. It then binds the tab index, so each change closes the current child window and opens
 * the one for that tab. mIndex starts at 2, the tab mapped to haveMeService.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WindowServerList : BaseUIWindow
{
    Button mBtnClose;

    XProperty<int> mIndex;

    List<Hashtable> serviceList;
    List<Hashtable> recommendService;
    List<Hashtable> haveMeService;

    protected override void cacheComponents()
    {

        base.cacheComponents();
        mBtnClose = getComponent<Button>(0);
        mIndex = new XProperty<int>(2);
        UGUITabGroup group = getComponent<UGUITabGroup>(1);
        group.OnSelected(cutTag);
        recommendService = new List<Hashtable>();
        haveMeService = new List<Hashtable>();
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        if(serviceList != null)
            serviceList.Clear();

        recommendService.Clear();
        haveMeService.Clear();
        haveMeService = null;
        recommendService = null;
        serviceList = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onclose);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        // This is a copy, so clearing it in clearComponents leaves the manager's list intact.
        serviceList = new List<Hashtable>(SingletonTemplate<ServiceListManager>.Singleton.serviceList);
        disposeData(serviceList);
        bindProperty(mIndex, cutWindow);
    }

    void disposeData(List<Hashtable> serviceList)
    {
        foreach(var data in serviceList)
        {
            disposeOtherService(data);
        }
    }

    /// <summary>
    /// An entry can land in both lists, for example state 4 with IsHaveMe true.
    /// </summary>
    void disposeOtherService(Hashtable data)
    {
        int state = data.HashToInt("serviceState");
        if(state == 4)
        {
            recommendService.Add(data);
        }
        if (data.HashToBool("IsHaveMe"))
        {
            haveMeService.Add(data);
        }

    }

    void cutTag(int index)
    {
        mIndex.setProperty(index);
    }

    void cutWindow(int index)
    {
        closeSpecialChildWindow();
        // Tabs 1 and 3 share WindowAllServiceList with different lists; any other index leaves no
        // child window open.
        switch (index)
        {
            case 1:
                openSpecialChildWindow(WinNames.WindowAllServiceList, recommendService);
                break;
            case 2:
                openSpecialChildWindow(WinNames.WindowMyServiceList, haveMeService);
                break;
            case 3:
                openSpecialChildWindow(WinNames.WindowAllServiceList, serviceList);
                break;
        }
    }


    void onclose()
    {
        onClose();
    }

}
