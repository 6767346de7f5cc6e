/*
 * Requests the mall from MallStoreService on every show and draws its package items once the reply
 * calls display back. Later changes arrive through refreshMallWindow, which redraws the same
 * package list from the service's current data.
 */
using System.Collections.Generic;
using Message;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Quick purchase screen: asks MallStoreService for the mall and lists its package items as
/// CellMallItem cells in buy mode.
/// </summary>
public class WindowGoldStore : BaseUIWindow
{
    Button mBtnClose;
    SampleContainer mContainer;
    GameObject mCellMallItem;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnClose = getComponent<Button>(0);
        mContainer = getComponent<SampleContainer>(1);
        mCellMallItem = getGameobject(2);
        mCellMallItem.SetActive(false);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        mContainer = null;
        mCellMallItem = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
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
        // display runs as the callback of this request, so the window draws no cells of its own
        // until the mall reply arrives.
        MallStoreService.Singleton.reqOpenMall((int)ShopType.Mall, display);
    }

    void refresh(BaseEvent e)
    {
        display();
    }

    void display()
    {
        // A reply or event that comes after the window has closed is dropped here instead of
        // filling a closed window.
        if (!IsOpen)
            return;
        // The list is rebuilt from scratch on every call.
        List<SampleCell> cells = new List<SampleCell>();
        // The index asked for is always ItemKind.Package, and every cell is created in Buy mode.
        foreach (MallItemInfo info in MallStoreService.Singleton.getMallItemListByIndex((int)ItemKind.Package))
            cells.Add(SampleCell.create<CellMallItem>(mCellMallItem, this, null, info, MallCellIsBuyOrSend.Buy));
        mContainer.setDatas(cells);
        mContainer.display();
    }
}
