/*
 * Bulk sell window. Ticking levels in the multiple tab group rebuilds the list of rune ids at
 * those levels and their total sell value. The sell button sends that whole list in one request,
 * with a confirmation first when any ticked level is 3 or higher. Event 300001 reruns the rebuild
 * with the current ticks, so the total follows the bag.
 */
using System.Collections.Generic;
using UnityEngine.Events;

public class WindowSellRune : BaseUIWindow
{
    List<int> sellList;
    UGUIMultipleTap com_group;
    List<int> sellTap;
    public WindowSellRune() : base() { }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        com_group = getComponent<UGUIMultipleTap>("com_group");
        com_group.OnSelected(OnTabCallback);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        com_group = null;
    }

    protected override void addListeners()
    {
        base.addListeners();

        addButtonListener("btn_close", OnClickClose);
        addButtonListener("btnRuneBuy", OnClickSell);

        SingletonTemplate<GED>.Singleton.ED.addListener(300001, UpdateBagItem);
    }

    protected override void removeListeners()
    {
        base.removeListeners();

        SingletonTemplate<GED>.Singleton.ED.removeListener(300001, UpdateBagItem);
    }

    protected override void onShow()
    {
        base.onShow();
    }

    /// <summary>
    /// levels: the ticked levels; list and total are rebuilt from scratch on each change.
    /// </summary>
    void OnTabCallback(List<int> levels)
    {
        sellList = new List<int>();

        List<RuneBagItem> items = new List<RuneBagItem>();
        foreach (var level in levels)
        {
            // Each ticked level is queried with type 0 and false, and the items of all levels are
            // gathered into one list.
            items.AddRange(SingletonTemplate<RuneSystem>.Singleton.Bag.GetRuneItem(level, 0, false));
        }
        int count = 0;
        foreach(var item in items)
        {
            sellList.Add(item.bean.t_id);
            // The total is count times sell price for each item; for example, 4 runes at 10 plus 1
            // rune at 50 gives 90. Each rune id is added once, not once per copy.
            count += item.count * item.bean.t_sell_price;
        }
        setText("txt_sellmoney", count.ToString());
        // obj_RuneBuy is active only when the total is 0, and OnClickSell also activates it before
        // sending.
        getGameobject("obj_RuneBuy").SetActive(count == 0);
    }

    void OnClickClose()
    {
        onClose();
    }

    void OnClickSell()
    {
        sellTap = com_group.GetSelected();
        foreach (var level in sellTap)
        {
            // One ticked level of 3 or more is enough to ask. The request is then sent only from
            // the confirm delegate, and the return means at most one popup opens.
            if (level >= 3)
            {
                SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow(1185, delegate
                {
                    getGameobject("obj_RuneBuy").SetActive(true);
                    SingletonTemplate<RuneService>.Singleton.reqSellSuneMore(sellList);
                }, null, 946, 947, 948);
                return;
            }
        }
        getGameobject("obj_RuneBuy").SetActive(true);
        SingletonTemplate<RuneService>.Singleton.reqSellSuneMore(sellList);
    }

    void UpdateBagItem(BaseEvent e)
    {
        sellTap = com_group.GetSelected();
        OnTabCallback(sellTap);
    }

}
