/*
 * Opened with a mall item id as the window parameter. onShow looks up the mall bean, picks the
 * currency and price, and starts the count at 1. setCount is the only place the count changes: it
 * limits the count to the remaining stock and to at least 1, then redraws the count and the total.
 * Buy sends the request and closes without waiting for a reply.
 */
using Data.Beans;
using UnityEngine.UI;

/// <summary>
/// Buys a counted mall item (CellMallItem opens it with the mall item id): the count goes from 1
/// up to the item's remaining stock (-1: no limit), paid in the item's first currency.
/// </summary>
public class WindowBuyItemOnMall : BaseUIWindow
{
    Image mImgIcon;
    Text mTxtName;
    Image mImgMoney;
    Text mTxtPrice;
    Button mBtnMinus;
    Button mBtnAdd;
    Text mTxtNum;
    Text mTxtTotal;
    Button mBtnClose;
    Button mBtnBuy;

    int itemId;
    int count = 1;
    int price;
    MoneyType moneyType;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mImgIcon = getComponent<Image>(0);
        mTxtName = getComponent<Text>(1);
        mImgMoney = getComponent<Image>(2);
        mTxtPrice = getComponent<Text>(3);
        mBtnMinus = getComponent<Button>(4);
        mBtnAdd = getComponent<Button>(5);
        mTxtNum = getComponent<Text>(6);
        mTxtTotal = getComponent<Text>(7);
        mBtnClose = getComponent<Button>(8);
        mBtnBuy = getComponent<Button>(9);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mImgIcon = null;
        mTxtName = null;
        mImgMoney = null;
        mTxtPrice = null;
        mBtnMinus = null;
        mBtnAdd = null;
        mTxtNum = null;
        mTxtTotal = null;
        mBtnClose = null;
        mBtnBuy = null;
        // The count returns to 1 when the window's components are cleared.
        count = 1;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnMinus, onBtnMinusClick);
        addButtonListener(mBtnAdd, onBtnAddClick);
        addButtonListener(mBtnClose, onClose);
        addButtonListener(mBtnBuy, onBtnBuyClick);
    }

    protected override void onShow()
    {
        base.onShow();
        // mWinParam must be a boxed int; any other type throws on this cast.
        itemId = (int)mWinParam;
        t_mallBean bean = BeanFactory.getMallBean(itemId);
        // An unknown id stops here, so the texts keep whatever they showed before.
        if (bean == null)
            return;
        setImage(mImgIcon, bean.t_item_icon);
        setText(mTxtName, bean.t_name);
        setPrice(bean);
        setImage(mImgMoney, PlayerInfo.Singleton.getMoneyImgNameByType(moneyType));
        setText(mTxtPrice, price.ToString());
        setCount(1);
    }

    void setPrice(t_mallBean bean)
    {
        // The first nonzero price wins, in the order gold, rmb, diamond. When all three are zero
        // the rune price is used, even if it is zero as well.
        if (bean.t_price_gold != 0) { moneyType = MoneyType.gold; price = bean.t_price_gold; }
        else if (bean.t_price_rmb != 0) { moneyType = MoneyType.rmb; price = bean.t_price_rmb; }
        else if (bean.t_price_jew != 0) { moneyType = MoneyType.diamond; price = bean.t_price_jew; }
        else { moneyType = MoneyType.rune; price = bean.t_price_rune; }
    }

    void setCount(int num)
    {
        // Example: with a stock of 3 and a count of 3, pressing add asks for 4 and gets 3. With a
        // stock of 0 the count drops to 0 and is then raised to 1, so the lower bound wins. A
        // stock of -1 skips the stock check.
        int surplus = MallStoreService.Singleton.getItemLimitCount(itemId);
        if (surplus != -1 && num > surplus)
            num = surplus;
        if (num < 1)
            num = 1;
        count = num;
        setText(mTxtNum, count.ToString());
        // The total is count times the unit price, e.g. 3 × 50 = 150.
        setText(mTxtTotal, (count * price).ToString());
    }

    void onBtnMinusClick()
    {
        setCount(count - 1);
    }

    void onBtnAddClick()
    {
        setCount(count + 1);
    }

    void onBtnBuyClick()
    {
        // The currency is sent as the int value of the MoneyType that setPrice chose.
        MallStoreService.Singleton.reqBuyMallItem((int)ShopType.Mall, itemId, (int)moneyType, count);
        onClose();
    }
}
