/*
 * Dialog to sell or use items from one bag grid. onShow takes the mode from the window parameter
 * and the grid id from BagService.gridID. initData then reads the grid's item model and fills the
 * icons, name, owned count and prices. Minus, add and max change sellNum between 1 and the grid's
 * count and recompute the total. Ensure sends a sell request in mode 1 and a use request in any
 * other mode. It then closes and sets BagService.gridID back to 0.
 */
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 出售道具界面
/// </summary>
public class WindowItemSell : BaseUIWindow
{
    private Image mImgItemKuang;
    private Image mImgItemIcon;
    private Image mImgItemTip;
    private Text mTxtItemName;
    private Text mTxtItemHaveNum;
    private Image mImgSellPrice;
    private Text mTxtOnePrices;
    private Button mBtnMinus;
    private Button mBtnAdd;
    private Text mTxtSellNum;
    private Button mBtnMaxNum;
    private Image mImgSellPrice2;
    private Text mTxtTotalPrices;
    private Button mBtnClose;
    private Button mBtnEnsure;

    private GameObject objHaveNum;
    private GameObject objAllPrice;
    private Text txtTitle;
    private GameObject objSell;
    private long gridID;
    private t_itemBean bean;
    /// <summary>
    /// 1 means sell and 2 means use, as read by isSellWindow and onBtnEnsureClick.
    /// </summary>
    private int mode;

    /// <summary>
    /// Starts at 1 and goes back to 1 in clearComponents.
    /// </summary>
    private int sellNum = 1;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mImgItemKuang = getComponent<Image>(0);
        mImgItemIcon = getComponent<Image>(1);
        mImgItemTip = getComponent<Image>(2);
        mTxtItemName = getComponent<Text>(3);
        mTxtItemHaveNum = getComponent<Text>(4);
        mImgSellPrice = getComponent<Image>(5);
        mTxtOnePrices = getComponent<Text>(6);
        mBtnMinus = getComponent<Button>(7);
        mBtnAdd = getComponent<Button>(8);
        mTxtSellNum = getComponent<Text>(9);
        mBtnMaxNum = getComponent<Button>(10);
        mImgSellPrice2 = getComponent<Image>(11);
        mTxtTotalPrices = getComponent<Text>(12);
        mBtnClose = getComponent<Button>(13);
        mBtnEnsure = getComponent<Button>(14);

        objHaveNum = getGameobject(15);
        objAllPrice = getGameobject(16);
        txtTitle = getComponent<Text>(17);
        objSell = getGameobject(18);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        objHaveNum = null;
        objAllPrice = null;

        mImgItemKuang = null;
        mImgItemIcon = null;
        mImgItemTip = null;
        mTxtItemName = null;
        mTxtItemHaveNum = null;
        mImgSellPrice = null;
        mTxtOnePrices = null;
        mBtnMinus = null;
        mBtnAdd = null;
        mTxtSellNum = null;
        mBtnMaxNum = null;
        mImgSellPrice2 = null;
        mTxtTotalPrices = null;
        mBtnClose = null;
        mBtnEnsure = null;
        txtTitle = null;
        objSell = null;
        sellNum = 1;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnMinus, onBtnMinusClick);
        addButtonListener(mBtnAdd, onBtnAddClick);
        addButtonListener(mBtnMaxNum, onBtnMaxNumClick);
        addButtonListener(mBtnClose, onClose);
        addButtonListener(mBtnEnsure, onBtnEnsureClick);
    }

    /// <summary>
    /// The quantity never drops below 1, and the total is worked out again from the unit price each
    /// time, e.g. 30 per item with 3 items gives 90 (0 for an item without a table row).
    /// </summary>
    private void onBtnMinusClick()
    {
        if (sellNum <= 1) return;
        sellNum--;
        mTxtSellNum.text = sellNum.ToString();
        int prices = bean == null ? 0 : bean.t_sell_price * sellNum;
        setText(mTxtTotalPrices, prices.ToString());
    }
    
    /// <summary>
    /// The upper limit is this grid's own count, the amount that the request can sell or use.
    /// </summary>
    private void onBtnAddClick()
    {
        int count = SingletonTemplate<BagService>.Singleton.mDicBagList[gridID].count;
        if (sellNum >= count) return;
        sellNum++;
        mTxtSellNum.text = sellNum.ToString();
        int prices = bean == null ? 0 : bean.t_sell_price * sellNum;
        setText(mTxtTotalPrices, prices.ToString());
    }
    
    /// <summary>
    /// Max uses the count of this single grid, the same limit as the add button.
    /// </summary>
    private void onBtnMaxNumClick()
    {
        // Example: a grid count of 5 with a unit price of 30 sets the quantity to 5 and the total
        // to 150.
        sellNum = SingletonTemplate<BagService>.Singleton.mDicBagList[gridID].count;
        mTxtSellNum.text = sellNum.ToString();
        int prices = bean == null ? 0 : bean.t_sell_price * sellNum;
        setText(mTxtTotalPrices, prices.ToString());
    }

    private void onBtnEnsureClick()
    {
        if (mode == 1)
            SingletonTemplate<BagService>.Singleton.reqSellItem(gridID, sellNum);
        else
            SingletonTemplate<BagService>.Singleton.reqUseItem(gridID, sellNum);
        onClose();
        // The shared grid selection is cleared after the request is sent, so the next opening
        // reads a fresh grid id.
        SingletonTemplate<BagService>.Singleton.gridID.setProperty(0);
    }

    protected override void onShow()
    {
        base.onShow();
        
        // The window parameter must be an int mode; the cast fails for any other type.
        mode = (int)mWinParam;
        //保存临时数据
        gridID = SingletonTemplate<BagService>.Singleton.gridID.getProperty();
        initData();
    }

    private void initData()
    {
        isSellWindow();
        // Looks up the grid's model id, then the item table row. If no row is found, the error is
        // logged and the display is left unfilled.
        int itemModelId = SingletonTemplate<BagService>.Singleton.mDicBagList[gridID].modelId;
        bean = BeanFactory.getItemBean(itemModelId);
        if (bean == null)
        {
            Logger.err(string.Format("未找到格子ID为[{0}]的道具[{1}]表数据", gridID, itemModelId));
            return;
        }
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImgItemIcon, bean.t_icon);
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImgItemKuang, bean.t_bg_icon);
        // The tip image is shown only when SetImageSprite reports true for the tip icon.
        // SetNativeSize then sizes the image to that sprite.
        mImgItemTip.gameObject.SetActive(SingletonTemplate<Res>.Singleton.SetImageSprite(mImgItemTip, bean.t_tip_icon));
        mImgItemTip.SetNativeSize();
        setText(mTxtItemName, bean.t_name);
        // The owned count comes from getItemNum for the model id. This is a separate lookup from
        // the grid count that caps the quantity buttons.
        int count = SingletonTemplate<BagService>.Singleton.getItemNum(itemModelId);
        setText(mTxtItemHaveNum, count.ToString());
        // The table's sell type is cast to MoneyType to pick the currency icon, and both price
        // images use that icon.
        string icon = SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType((MoneyType)bean.t_sell_type);
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImgSellPrice, icon);
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImgSellPrice2, icon);
        // The unit price is shown with an X prefix, for example X30. The quantity label and the
        // total reset to one item.
        setText(mTxtOnePrices, string.Format("X{0}", bean.t_sell_price.ToString()));
        setText(mTxtSellNum, "1");
        setText(mTxtTotalPrices, bean.t_sell_price.ToString());
    }

    private void isSellWindow()
    {
        // Mode 1 shows the total price and sell groups, mode 2 shows the owned count, and any
        // other mode hides all three.
        objAllPrice.SetActive(mode == 1);
        objSell.SetActive(mode == 1);
        objHaveNum.SetActive(mode == 2);
        
        // Mode 1 takes title text 1054; every other mode takes 1055.
        string title = mode == 1 ? BeanFactory.getLanguageContent(1054) : BeanFactory.getLanguageContent(1055);
        setText(txtTitle, title);
    }
}
