/*
 * Keeps the bag list in step with BagService.gridID. onShow resets the choice to 0 and binds the
 * property, so each change of gridID (a cell click or that reset) rebuilds every cell and opens or
 * hides the explain panel. The grid update event reruns the same rebuild with the current id.
 * Components come from the window's indexed slots in cacheComponents and are nulled in
 * clearComponents.
 */
using System.Collections.Generic;
using Message;
using UnityEngine;

/// <summary>
/// Bag screen (full scene): lists BagService's grids; picking one sets BagService.gridID and
/// shows it in WindowChildItemExplain, from which it is sold or used. A changed grid (a sale's
/// reply) redraws the list.
/// </summary>
public class WindowBackpack : BaseUIWindow
{
    SampleContainer mContainer;
    GameObject mCellItem;
    GameObject mObjEmpty;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        // Slots 0, 1 and 2 must hold the container, the cell template and the empty marker, in
        // that order.
        mContainer = getComponent<SampleContainer>(0);
        mCellItem = getGameobject(1);
        mObjEmpty = getGameobject(2);
        mCellItem.SetActive(false);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainer = null;
        mCellItem = null;
        mObjEmpty = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        SingletonTemplate<GED>.Singleton.ED.addListener(BagService.EVT_GRID_UPDATE, onGridUpdate);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(BagService.EVT_GRID_UPDATE, onGridUpdate);
    }

    void onGridUpdate(BaseEvent e)
    {
        onGridChanged(SingletonTemplate<BagService>.Singleton.gridID.getProperty());
    }

    protected override void onShow()
    {
        base.onShow();
        openPlayerPropertyWindow();
        // Opening the bag clears the new-item flag. The choice is reset to 0 before the bind, so
        // no grid starts out chosen.
        SingletonTemplate<BagService>.Singleton.isHaveNewItem.setProperty(false);
        SingletonTemplate<BagService>.Singleton.gridID.setProperty(0);
        bindProperty(SingletonTemplate<BagService>.Singleton.gridID, onGridChanged, true);
    }

    /// <summary>
    /// Redraws the list; the explain panel shows while a grid still in the bag is chosen.
    /// </summary>
    void onGridChanged(long gridId)
    {
        Dictionary<long, BagItem> bag = SingletonTemplate<BagService>.Singleton.mDicBagList;
        List<long> ids = new List<long>(bag.Keys);
        // Ids are sorted ascending so the cells keep a stable order; grids 7, 2 and 5 show as 2,
        // 5, 7.
        ids.Sort();
        List<SampleCell> cells = new List<SampleCell>();
        foreach (long id in ids)
            cells.Add(SampleCell.create<CellBagItem>(mCellItem, this, null, id, bag[id]));
        mContainer.setDatas(cells);
        mContainer.display();
        mObjEmpty.SetActive(ids.Count == 0);

        // After a grid is sold and leaves the bag, the panel hides even though gridID still holds
        // that grid's id.
        if (gridId != 0 && bag.ContainsKey(gridId))
            openSpecialChildWindow(WinNames.WindowChildItemExplain);
        else
            hideSpecialChildWindow(WinNames.WindowChildItemExplain);
    }

    class CellBagItem : SampleUICell
    {
        long gridId;

        protected override void addListeners()
        {
            base.addListeners();
            addButtonListener("btnCell", onBtnCellClick);
        }

        protected override void onShow()
        {
            base.onShow();
            // The unboxing cast needs a long, which matches the long id passed to create.
            gridId = (long)mDatas[0];
            BagItem item = mDatas[1] as BagItem;
            Data.Beans.t_itemBean bean = BeanFactory.getItemBean(item.modelId);
            if (bean != null)
            {
                setImage("imgKuang", bean.t_bg_icon);
                setImage("imgIcon", bean.t_icon);
            }
            setText("txtNum", item.count.ToString());
            setGameobjectActive("objChoose", gridId == SingletonTemplate<BagService>.Singleton.gridID.getProperty());
        }

        void onBtnCellClick()
        {
            playChooseVoice();
            // Setting the property runs onGridChanged through the binding, which rebuilds every
            // cell and so moves the highlight.
            SingletonTemplate<BagService>.Singleton.gridID.setProperty(gridId);
        }
    }
}
