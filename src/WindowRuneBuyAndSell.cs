/*
 * Popup for buying or selling one rune, opened with a WindowRuneBagCell as its parameter. SetInfo
 * copies the name, count, sell price and icons from the cell and its item. It takes the buy price
 * from the item's mall bean, or 0 when there is none. Buying checks rune money against that price
 * before sending a one-item purchase. Selling sends a one-rune sell request, with a confirmation
 * first for rune level 3 and up.
 */
using Data.Beans;

public class WindowRuneBuyAndSell : BaseUIWindow
{
    WindowRuneBagCell cell;

    RuneAttributeInfo attInfo;

    int price;

    public WindowRuneBuyAndSell() : base() { }

    protected override void cacheComponents()
    {
        base.cacheComponents();

        attInfo = new RuneAttributeInfo(getComponent<UIInterface>("ins_attItem"));
    }

    protected override void clearComponents()
    {
        base.clearComponents();

        attInfo = null;
        cell = null;
    }

    protected override void addListeners()
    {
        base.addListeners();

        addButtonListener("btn_buy", OnClickBuy);
        addButtonListener("btn_sell", OnClickSell);
        addButtonListener("btn_close", OnClickClose);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
    }

    protected override void onShow()
    {
        base.onShow();

        SetInfo(mWinParam as WindowRuneBagCell);
    }

    void SetInfo(WindowRuneBagCell cell)
    {
        this.cell = cell;

        var item = cell.item;
        // This count includes equipped copies, as computed by the cell's SetInfo.
        int count = cell.count;

        getGameobject("obj_mask").SetActive(count == 0);
        setText("txt_name", item.bean.t_name);
        setText("txt_count", string.Format(BeanFactory.getLanguageContent(1174), cell.count));
        setText("txt_sellmoney", item.bean.t_sell_price.ToString());
        setImage("img_icon", item.bean.t_icon1);
        setImage("img_iconbg", item.bean.t_icon2);

        t_mallBean mall = BeanFactory.getMallBean(item.bean.t_mallId);
        if (mall != null)
        {
            setText("txt_buymoney", mall.t_price_rune.ToString());
            // The price is kept for the money check in OnClickBuy.
            price = mall.t_price_rune;
        }
        else
        {
            setText("txt_buymoney", "0");
            price = 0;
        }

        attInfo.SetInfo(item.attributeBean);
    }

    void OnClickBuy()
    {
        if (!SingletonTemplate<PlayerInfo>.Singleton.getPlayerMoneyIsEnough(MoneyType.rune, price))
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1175);
        }
        else
        {
            SingletonTemplate<MallStoreService>.Singleton.reqBuyMallItem((int)ShopType.Mall, cell.item.bean.t_mallId, (int)MoneyType.rune, 1);
        }
        // The window closes on both paths, including when money is short and only tip 1176 was
        // shown.
        onClose();
    }

    void OnClickSell()
    {
        // Only copies beyond the equipped ones can be sold. For example, count 3 with dressCount 3
        // shows tip 1176, while count 3 with dressCount 1 goes on to sell.
        if (cell.count <= cell.dressCount)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1176);
            return;
        }
        if (cell.item.bean.t_level >= 3)
        {
            // Here the sell request and onClose run only inside the confirm delegate, not right
            // after the popup opens.
            SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow(1177, delegate
            {
                SingletonTemplate<RuneService>.Singleton.reqSellSune(cell.item.bean.t_id, 1);
                onClose();
            }, null, 946, 947, 948);
        }
        else
        {
            SingletonTemplate<RuneService>.Singleton.reqSellSune(cell.item.bean.t_id, 1);
            onClose();
        }
    }

    void OnClickClose()
    {
        onClose();
    }

}
