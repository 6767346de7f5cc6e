/*
 * Holds the shop catalog as separate lists per item kind for the mall and the exchange shop.
 * resMallSoldItems rebuilds all of them from a full server snapshot. It sorts each item by the
 * t_main_type of its config row, then runs the callback that reqOpenMall registered.
 * resUpdateMallItem patches a single item's remaining count or removes it, then asks the matching
 * window to refresh. Purchases are only sent from here; the lists change only through these two
 * handlers.
 */
using System;
using System.Collections.Generic;
using Message;
using Data.Beans;
using UnityEngine;

public class MallStoreService : BaseService<MallStoreService>
{
    public List<MallItemInfo> mallItemList;
    /// <summary>
    /// Starts at 0; this class never changes it.
    /// </summary>
    public XProperty<int> subTagIndex;
    public List<MallItemInfo> heroList;
    public List<MallItemInfo> skinList;
    public List<MallItemInfo> ornaList;
    public List<MallItemInfo> itemList;
    public List<MallItemInfo> exChagHeroList;
    public List<MallItemInfo> exChagSkinList;
    public XProperty<int> skinId;
    public long toRoleId;
    public XProperty<int> mallId;

    public MallStoreService()
    {
        subTagIndex = new XProperty<int>(0);
        heroList = new List<MallItemInfo>();
        skinList = new List<MallItemInfo>();
        ornaList = new List<MallItemInfo>();
        itemList = new List<MallItemInfo>();
        exChagHeroList = new List<MallItemInfo>();
        exChagSkinList = new List<MallItemInfo>();
        mallId = new XProperty<int>(0);
    }

    public override void initService()
    {
        base.initService();
        removeMsgReceiver<ResMallSoldItems>(resMallSoldItems);
        removeMsgReceiver<ResUpdateMallItem>(resUpdateMallItem);
        addMsgReceiver<ResMallSoldItems>(resMallSoldItems);
        addMsgReceiver<ResUpdateMallItem>(resUpdateMallItem);
    }

    /// <summary>
    /// Lists are emptied before the snapshot is read, so kinds with no items in it end up empty.
    /// </summary>
    private void resMallSoldItems(RMessage msg)
    {
        clearAllList();
        ResMallSoldItems res = msg.deserialize<ResMallSoldItems>();
        foreach (MallInfo mallInfo in res.mallInfoList)
        {
            // Shop ids other than Mall and Exchange are ignored.
            if (mallInfo.shopId == (int)ShopType.Mall)
            {
                foreach (MallItemInfo itemInfo in mallInfo.itemInfo)
                {
                    t_mallBean t_mall = BeanFactory.getMallBean(itemInfo.itemId);
                    // Items with no mall config row are skipped; Dirac and unknown kinds are not
                    // stored in any list.
                    if(t_mall == null)
                        continue;
                    switch (t_mall.t_main_type)
                    {
                        case (int)ItemKind.Hero:
                            heroList.Add(itemInfo);
                            break;
                        case (int)ItemKind.Skin:
                            skinList.Add(itemInfo);
                            break;
                        case (int)ItemKind.Orna:
                            ornaList.Add(itemInfo);
                            break;
                        case (int)ItemKind.Package:
                            itemList.Add(itemInfo);
                            break;
                        case (int)ItemKind.Dirac:
                            break;
                        default:
                            break;
                    }
                }
            }
            else if (mallInfo.shopId == (int)ShopType.Exchange)
            {
                foreach (MallItemInfo itemInfo in mallInfo.itemInfo)
                {
                    t_exchangeBean t_exchange = BeanFactory.getExchangBean(itemInfo.itemId);
                    if (t_exchange == null)
                        continue;
                    switch (t_exchange.t_main_type)
                    {
                        case (int)ItemKind.Hero:
                            exChagHeroList.Add(itemInfo);
                            break;
                        case (int)ItemKind.Skin:
                            exChagSkinList.Add(itemInfo);
                            break;
                        default:
                            break;
                    }
                }
            }

        }
        // Runs the action registered by reqOpenMall under the ReqOpenMall key once every list is
        // rebuilt.
        executeCallback<ReqOpenMall>();
    }

    private void resUpdateMallItem(RMessage msg)
    {
        ResUpdateMallItem res = msg.deserialize<ResUpdateMallItem>();
        if (res.shopId == (int)ShopType.Mall)
        {
            // Items without a config entry are skipped, as in resMallSoldItems.
            t_mallBean t_mall = BeanFactory.getMallBean(res.itemId);
            if (t_mall == null)
                return;
            // This local list hides the field of the same name. Types without a list (Dirac) take
            // an empty one, so the update changes nothing and the window is still refreshed.
            List<MallItemInfo> mallItemList = getMallItemListByIndex(t_mall.t_main_type) ?? new List<MallItemInfo>();
            // Scans from the end: a delete removes the first match found and stops, while an
            // update sets surplus on every matching entry.
            for (int i = mallItemList.Count - 1; i >= 0; i--)
            {
                if (mallItemList[i].itemId == res.itemId)
                {
                    if (res.isDelete)
                    {
                        mallItemList.Remove(mallItemList[i]);
                        break;
                    }
                    mallItemList[i].surplus = res.surplus;
                }
            }
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED.refreshMallWindow);
        }
        else if (res.shopId == (int)ShopType.Exchange)
        {
            t_exchangeBean t_exchange = BeanFactory.getExchangBean(res.itemId);
            if (t_exchange == null)
                return;
            // No null check is needed because getExStoreItemListByIndex returns an empty list for
            // kinds it does not hold.
            List<MallItemInfo> mallItemList = getExStoreItemListByIndex(t_exchange.t_main_type);
            for (int i = mallItemList.Count - 1; i >= 0; i--)
            {
                if (mallItemList[i].itemId == res.itemId)
                {
                    if (res.isDelete)
                    {
                        mallItemList.Remove(mallItemList[i]);
                        break;
                    }
                    mallItemList[i].surplus = res.surplus;
                }
            }
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED.refreshExStoreWindow);
        }
    }

    //发送购买物品请求
    public void reqBuyMallItem(int shopType, int itemId, int type = 0, int count = 1)
    {
        // type is sent as priceType; with the defaults, one item is bought at price type 0.
        ReqBuyMallItem message = new ReqBuyMallItem();
        message.itemId = itemId;
        message.priceType = type;
        message.shopId = shopType;
        message.count = count;
        sendMessage<ReqBuyMallItem>(message);
    }

    public void reqOpenMall(int shopType, Action action)
    {
        ReqOpenMall message = new ReqOpenMall();
        message.shopId = shopType;
        sendMessage<ReqOpenMall>(message);
        // The action is stored under ReqOpenMall and is run by resMallSoldItems.
        addCallback<ReqOpenMall>(action);
    }

    public List<MallItemInfo> getMallItemListByIndex(int index)
    {
        // Returns the live list for hero, skin, ornament and package kinds, and null for any other
        // kind, so callers must handle null.
        switch (index)
        {
            case (int)ItemKind.Hero:
                return heroList;
            case (int)ItemKind.Skin:
                return skinList;
            case (int)ItemKind.Orna:
                return ornaList;
            case (int)ItemKind.Package:
                return itemList;
            default:
                return null;
        }
    }

    public List<MallItemInfo> getExStoreItemListByIndex(int index)
    {
        // Other kinds get a new empty list that is not stored, so changes to it are not kept.
        switch (index)
        {
            case (int)ItemKind.Hero:
                return exChagHeroList;
            case (int)ItemKind.Skin:
                return exChagSkinList;
            default:
                return new List<MallItemInfo>();
        }
    }

    //获得物品的限量数
    public int getItemLimitCount(int itemId)
    {
        // Searches only the package list; 0 is returned both for an item that is absent and for
        // one with no stock left.
        foreach (MallItemInfo itemInfo in itemList)
        {
            if (itemInfo.itemId == itemId)
            {
                return itemInfo.surplus;
            }
        }
        return 0;
    }

    private void clearAllList()
    {
        // Empties the lists of both shops; the selection properties keep their values.
        heroList.Clear();
        skinList.Clear();
        ornaList.Clear();
        itemList.Clear();
        exChagSkinList.Clear();
        exChagHeroList.Clear();
    }
}
