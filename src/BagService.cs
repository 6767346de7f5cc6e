using System.Collections.Generic;
using Message;

/// <summary>
/// The bag: items by grid id, counts by model id, use and sale requests.
/// </summary>
public class BagService : BaseService<BagService>
{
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
            return;
        }
        mDicBagList[grid.gridId] = grid.item;
        if (old == null || grid.item.count > old.count)
        {
            isHaveNewItem.setProperty(true);
        }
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
