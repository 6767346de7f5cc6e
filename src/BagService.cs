using System.Collections.Generic;
using Message;

/// <summary>
/// The bag: items by grid id, counts by model id, use and sale requests; and what the player gains
/// (ResBagAddItemShow), shown in WindowGetHeroSkinShow (a hero or skin) or WindowGetItemListShow.
/// </summary>
public class BagService : BaseService<BagService>
{
    /// <summary>GED event sent when a grid changes (ResUpdateBagGrid); WindowBackpack redraws on it.</summary>
    public const int EVT_GRID_UPDATE = 101998;
    /// <summary>t_itemBean.t_type of the items a player can take into battle.</summary>
    public const int FIGHT_ITEM_TYPE = 2;

    public Dictionary<long, BagItem> mDicBagList = new Dictionary<long, BagItem>();
    /// <summary>Grid of the item WindowItemSell shows.</summary>
    public XProperty<long> gridID = new XProperty<long>(0);
    public XProperty<bool> isHaveNewItem = new XProperty<bool>(false);

    public override void initService()
    {
        base.initService();
        removeMsgReceiver<ResBagInfo>(resBagInfo);
        addMsgReceiver<ResBagInfo>(resBagInfo);
        removeMsgReceiver<ResUpdateBagGrid>(resUpdateBagGrid);
        addMsgReceiver<ResUpdateBagGrid>(resUpdateBagGrid);
        removeMsgReceiver<ResBagAddItemShow>(resBagAddItemShow);
        addMsgReceiver<ResBagAddItemShow>(resBagAddItemShow);
    }

    public override void clear(BaseEvent evt)
    {
        base.clear(evt);
        mDicBagList.Clear();
        isHaveNewItem.setProperty(false);
    }

    private void resBagInfo(RMessage rMsg)
    {
        ResBagInfo msg = rMsg.deserialize<ResBagInfo>();
        mDicBagList.Clear();
        foreach (BagGrid grid in msg.grids)
        {
            mDicBagList[grid.gridId] = grid.item;
        }
    }

    /// <summary>
    /// A count of 0 empties the grid; a new grid or a larger count lights the bag's red point.
    /// </summary>
    private void resUpdateBagGrid(RMessage rMsg)
    {
        BagGrid grid = rMsg.deserialize<ResUpdateBagGrid>().grid;
        BagItem old;
        mDicBagList.TryGetValue(grid.gridId, out old);
        if (grid.item == null || grid.item.count <= 0)
        {
            mDicBagList.Remove(grid.gridId);
        }
        else
        {
            mDicBagList[grid.gridId] = grid.item;
            if (old == null || grid.item.count > old.count)
            {
                isHaveNewItem.setProperty(true);
            }
        }
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(EVT_GRID_UPDATE, grid.gridId);
    }

    /// <summary>
    /// A hero (type 3) or skin (type 4) opens WindowGetHeroSkinShow; the other items join the gift
    /// list, which starts anew unless WindowGetItemListShow still shows it (event 101043 refreshes it).
    /// </summary>
    private void resBagAddItemShow(RMessage rMsg)
    {
        ResBagAddItemShow msg = rMsg.deserialize<ResBagAddItemShow>();
        PublicWindowManager windows = PublicWindowManager.Singleton;
        bool listOpen = WindowManager.Singleton.isWindowOpen(WindowType.WindowGetItemListShow);
        if (!listOpen)
        {
            windows.giftList.Clear();
        }
        int count = windows.giftList.Count;
        foreach (ResBagAddItemShow.ShowItem item in msg.items)
        {
            if (item.type == 3)
                windows.openGetHeroOrSkinShow(item.modelId, HeroSkinShow.Hero);
            else if (item.type == 4)
                windows.openGetHeroOrSkinShow(item.modelId, HeroSkinShow.Skin);
            else
                windows.giftList.Add(item);
        }
        if (windows.giftList.Count == count)
        {
            return;
        }
        if (listOpen)
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101043, null);
        else
            windows.openGiftItemListShow();
    }

    public int getItemNum(int modelId)
    {
        int num = 0;
        foreach (BagItem item in mDicBagList.Values)
        {
            if (item.modelId == modelId) num += item.count;
        }
        return num;
    }

    public List<BagItem> getFightItem()
    {
        List<BagItem> list = new List<BagItem>();
        foreach (BagItem item in mDicBagList.Values)
        {
            Data.Beans.t_itemBean bean = BeanFactory.getItemBean(item.modelId);
            if (bean != null && bean.t_type == FIGHT_ITEM_TYPE) list.Add(item);
        }
        return list;
    }

    public void reqSellItem(long gridId, int count)
    {
        ReqSellItem req = new ReqSellItem();
        req.gridId = gridId;
        req.count = count;
        sendMessage(req);
    }

    public void reqUseItem(long gridId, int count)
    {
        ReqUseItem req = new ReqUseItem();
        req.gridId = gridId;
        req.count = count;
        sendMessage(req);
    }
}
