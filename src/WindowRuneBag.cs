/*
 * Rune bag window: two tab groups pick a rune type and a level, and each change rebuilds the grid
 * of WindowRuneBagCell for the matching bag items. cellMap links each shown item to its cell.
 * Event 300001, which carries a list of changed bag items, therefore refreshes only the cells in
 * the current grid. Clicking a cell opens the buy and sell popup with that cell as its parameter.
 * The right button opens the bulk sell window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class WindowRuneBag : BaseUIWindow
{
    UGUITabGroup com_mainTab;
    UGUITabGroup com_LevelTab;
    SampleGridVerticalContainer scrollview;

    Dictionary<RuneBagItem, SampleCell> cellMap;
    GameObject cel_item;

    /// <summary>
    /// Held as a field so that every cell gets this delegate as its second datum; it is set in
    /// addListeners and cleared in removeListeners.
    /// </summary>
    Action<WindowRuneBagCell> onClickItem;

    public WindowRuneBag() : base() { }

    protected override void cacheComponents()
    {
        base.cacheComponents();

        com_mainTab = getComponent<UGUITabGroup>("com_mainTab");
        com_LevelTab = getComponent<UGUITabGroup>("com_LevelTab");
        scrollview = getComponent<SampleGridVerticalContainer>("com_ContainerGridVertical");

        cel_item = getGameobject("cel_item");
    }

    protected override void clearComponents()
    {
        base.clearComponents();

        com_mainTab = null;
        com_LevelTab = null;
        scrollview = null;
        if (cellMap != null)
            cellMap.Clear();
        cellMap = null;
        cel_item = null;
    }

    protected override void addListeners()
    {
        base.addListeners();

        onClickItem = OnClickItem;

        com_mainTab.OnSelected(MainTab);
        com_LevelTab.OnSelected(LevelTab);
        addButtonListener("btn_right", OnClickSell);

        SingletonTemplate<GED>.Singleton.ED.addListener(300001, UpdateBagItem);
    }

    protected override void removeListeners()
    {
        base.removeListeners();

        onClickItem = null;

        SingletonTemplate<GED>.Singleton.ED.removeListener(300001, UpdateBagItem);
    }

    protected override void onShow()
    {
        base.onShow();

        openPlayerPropertyWindow(new MoneyType[] { MoneyType.rune
            , MoneyType.diamond, MoneyType.rmb });
    }

    void MainTab(int type)
    {
        SetScrollInfo(type, com_LevelTab.GetCurrentSelect());
    }

    void LevelTab(int level)
    {
        SetScrollInfo(com_mainTab.GetCurrentSelect(), level);
    }

    void SetScrollInfo(int type, int level)
    {
        // Returns when either tab group reports -1, so the grid is built only once both have a
        // selection.
        if (type == -1 || level == -1)
        {
            return;
        }

        List<SampleCell> list = new List<SampleCell>();
        List<RuneBagItem> items = SingletonTemplate<RuneSystem>.Singleton.Bag.GetRuneItem(level, type, true);

        // A new map is made for each rebuild, so UpdateBagItem reaches only cells of the current
        // grid. The items must be distinct, because Dictionary.Add throws on a repeated key.
        cellMap = new Dictionary<RuneBagItem, SampleCell>();
        foreach (var item in items)
        {
            SampleCell cell = null;
            cellMap.TryGetValue(item, out cell);
            cell = SampleCell.create<WindowRuneBagCell>(cel_item, this, null, item, onClickItem);
            list.Add(cell);
            cellMap.Add(item, cell);
        }

        scrollview.setDatas(list);
        scrollview.display();

        // Scrolls back to the first cell after every rebuild.
        scrollview.goToIndex(0);
    }

    void OnClickSell()
    {
        WindowManager.Singleton.open(WinNames.WindowSellRune, null, UILayout.Center, UILayer.Popup);
    }

    void OnClickItem(WindowRuneBagCell item)
    {
        WindowManager.Singleton.open(WinNames.WindowRuneBuyAndSell, item, UILayout.Center, UILayer.Popup);
    }

    void UpdateBagItem(BaseEvent e)
    {
        // Items that have no cell in the current grid are skipped. Each remaining cell recomputes
        // its counts and texts through SetInfo.
        var items = e.Data as List<RuneBagItem>;

        foreach (var item in items)
        {
            SampleCell cell = null;
            cellMap.TryGetValue(item, out cell);
            if (cell == null)
            {
                continue;
            }
            var cellUI = cell.GetCellUI<WindowRuneBagCell>();
            cellUI.SetInfo();
        }
    }
}
