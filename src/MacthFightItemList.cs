/*
 * Builds the fight-item selection list from the bag's fight items plus a leading empty slot, and
 * keeps at most one cell highlighted. Every cell shares one XProperty whose listener swaps the
 * highlight and tells the ready screen the chosen model id.
 */
using System.Collections.Generic;
using UnityEngine;

public class MacthFightItemList : UIInterfaceItem
{
    XProperty<MacthFightItem> onSelect;
    MacthFightItem currentItem;
    WindowReadyScreen window;
    public MacthFightItemList(UIInterface ins, BaseUIWindow window) : base(ins, window)
    {
        onSelect = new XProperty<MacthFightItem>();
        onSelect.addListener(OnSelectItem);
        this.window = window as WindowReadyScreen;
    }
    public override void Init(object param = null)
    {

        List<Message.BagItem> items = SingletonTemplate<BagService>.Singleton.getFightItem();
        // Index 0 is a null entry so the player can pick no item; that cell reports id 0 to the
        // window.
        items.Insert(0, null);
        List<SampleCell> cellDataList = new List<SampleCell>();
        var itemGo = getGameobject("cel_item");
        foreach (var data in items)
        {
            SampleCell cellData = SampleCell.create<MacthFightItem>(itemGo, baseWindow, null, data, onSelect);
            cellDataList.Add(cellData);
        }
        var containerGridHorizon = getComponent<SampleVerticalContainer>();
        containerGridHorizon.setDatas(cellDataList);
        containerGridHorizon.display();
    }

    void OnSelectItem(MacthFightItem item)
    {
        // currentItem is null until the first pick, so the first selection only highlights the new
        // cell.
        if (currentItem != null)
        {
            currentItem.UnSelect();
        }
        item.Select();
        currentItem = item;
        int id = 0;
        if(item.item != null)
        {
            id = item.item.modelId;
        }
        window.SetSelfItemInfo(id);
    }

}
