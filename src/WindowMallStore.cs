/*
 * Draws one ItemKind list of mall items at a time, chosen through MallStoreService.subTagIndex. A
 * tab click only writes that property; the binding made in onShow then calls display with the new
 * value, and refreshMallWindow redraws the stored index. Because the index lives in the service,
 * it carries over from one opening to the next.
 */
using System.Collections.Generic;
using Message;
using UnityEngine;

/// <summary>
/// Mall (full scene), opened after MallStoreService.reqOpenMall answered, with a
/// MallCellIsBuyOrSend parameter: tabs by ItemKind (hero, skin, ornament, package) list
/// MallStoreService's items as CellMallItem cells, which buy or gift them.
/// </summary>
public class WindowMallStore : BaseUIWindow
{
    UGUITabGroup mTabGroup;
    SampleContainer mContainer;
    GameObject mCellMallItem;

    /// <summary>
    /// Buy unless the window parameter is a boxed MallCellIsBuyOrSend, and every cell gets this
    /// mode.
    /// </summary>
    MallCellIsBuyOrSend cellType = MallCellIsBuyOrSend.Buy;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mTabGroup = getComponent<UGUITabGroup>(0);
        mContainer = getComponent<SampleContainer>(1);
        mCellMallItem = getGameobject(2);
        mCellMallItem.SetActive(false);
        mTabGroup.OnSelected(onTabSelected);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mTabGroup = null;
        mContainer = null;
        mCellMallItem = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        SingletonTemplate<GED>.Singleton.ED.addListener(ED.refreshMallWindow, refresh);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.refreshMallWindow, refresh);
    }

    protected override void onShow()
    {
        base.onShow();
        openPlayerPropertyWindow();
        if (mWinParam is MallCellIsBuyOrSend)
            cellType = (MallCellIsBuyOrSend)mWinParam;
        // 0 counts as unset, so a stored 0 becomes ItemKind.Hero before the binding is made.
        if (MallStoreService.Singleton.subTagIndex.getProperty() == 0)
            MallStoreService.Singleton.subTagIndex.setProperty((int)ItemKind.Hero);
        bindProperty(MallStoreService.Singleton.subTagIndex, display, true);
    }

    void onTabSelected(int index)
    {
        // The tab index is used as an ItemKind value by getMallItemListByIndex.
        MallStoreService.Singleton.subTagIndex.setProperty(index);
    }

    void refresh(BaseEvent e)
    {
        display(MallStoreService.Singleton.subTagIndex.getProperty());
    }

    void display(int index)
    {
        List<MallItemInfo> items = MallStoreService.Singleton.getMallItemListByIndex(index);
        List<SampleCell> cells = new List<SampleCell>();
        // A null item list shows an empty container.
        if (items != null)
        {
            foreach (MallItemInfo info in items)
                cells.Add(SampleCell.create<CellMallItem>(mCellMallItem, this, null, info, cellType));
        }
        mContainer.setDatas(cells);
        mContainer.display();
    }
}
