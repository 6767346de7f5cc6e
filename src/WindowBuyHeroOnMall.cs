/*
 * Popup that lets the player buy or gift one mall item with whichever currency it is priced in.
 * onShow reads the item id and buy-or-send mode from the Hashtable that CellMallItem passes.
 * initData loads the t_mallBean and shows the icons, plus one price row and one button for each
 * currency with a nonzero base price. Each button handler compares the player's balance with the
 * stored effective price, then sends either a HeroStore purchase request or a gift to
 * MallStoreService.toRoleId, and closes the window in every branch.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Message;

public class WindowBuyHeroOnMall : BaseUIWindow
{
    //部件
    private Button mBtnClose;//窗体关闭按钮

    private UIInterface mComPriceShow;//显示价格
    private Image mImgItemIcon;//商品图片
    private Image imgItemBg;

    private Button mBtnGoldBuy;//金币购买按钮
    private Button mBtnRmbBuy;//人民币购买按钮
    private Button mBtnJewBuy;//钻石购买按钮
    private Button btnRuneBuy;//符文

    Text txtGoldPrice, txtRmbPrice, txtJewPrice ,txtRunePrice ;
    int mallItemId;
    MallCellIsBuyOrSend type;

    /// <summary>
    /// Effective prices per currency, filled by initData and read by the button handlers; each
    /// holds the discount price when nonzero, otherwise the base price.
    /// </summary>
    int gold, rmb, jew,rune;

    #region=========================窗体基础============================

    protected override void cacheComponents()
    {
        base.cacheComponents();
        // Widgets are fetched by index, so the order of the window's component list must match
        // these indices.
        mBtnClose = getComponent<Button>(0);

        mComPriceShow = getComponent<UIInterface>(1);
        mImgItemIcon = getComponent<Image>(2);

        mBtnGoldBuy = getComponent<Button>(3);
        mBtnRmbBuy = getComponent<Button>(4);
        mBtnJewBuy = getComponent<Button>(5);
        btnRuneBuy = getComponent<Button>(6);
        imgItemBg = getComponent<Image>(7);

        // Each price row is a child UIInterface of mComPriceShow whose first Text holds the
        // amount; rows 0 to 3 are gold, rmb, diamond and rune, matching the visibility toggles in
        // initData.
        this.txtGoldPrice = mComPriceShow.getComponent<UIInterface>(0).getComponent<Text>(0);
        txtRmbPrice = mComPriceShow.getComponent<UIInterface>(1).getComponent<Text>(0);
        txtJewPrice = mComPriceShow.getComponent<UIInterface>(2).getComponent<Text>(0);
        txtRunePrice = mComPriceShow.getComponent<UIInterface>(3).getComponent<Text>(0);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        mComPriceShow = null;
        mBtnGoldBuy = null;
        mBtnRmbBuy = null;
        mImgItemIcon = null;
        txtGoldPrice = null;
        txtRmbPrice = null;
        txtJewPrice = null;
        btnRuneBuy = null;
        txtRunePrice = null;
        imgItemBg = null;
    }
    #endregion
    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, this.onClose);
        addButtonListener(mBtnGoldBuy, onBtnGoldBuyClick);
        addButtonListener(mBtnRmbBuy, onBtnRmbBuyClick);
        addButtonListener(mBtnJewBuy, onBtnJewBuyClick);
        addButtonListener(btnRuneBuy, this.onBtnRuneBuyClick);
    }

    //符文
    void onBtnRuneBuyClick()
    {
        //判断是否有足够的符文
        if (PlayerInfo.Singleton.rune < rune)
        {
            // When the balance is below the effective price, the tip is shown and the window
            // closes without sending any request.
            PublicWindowManager.Singleton.openTipWindow(1144, 2.0f);
            onClose();
            return;
        }

        // In buy mode the request always asks for quantity 1 from the HeroStore mall.
        if (type == MallCellIsBuyOrSend.Buy)
        {
			MallStoreService.Singleton.reqBuyMallItem((int)MallType.HeroStore, this.mallItemId, (int)MoneyType.rune, 1);
        }
        else
        {
            // Gifting needs a target role; a toRoleId of 0 shows tip 1145 instead of sending.
            if (MallStoreService.Singleton.toRoleId != 0)
            {
                FriendService.Singleton.reqSendGift(MallStoreService.Singleton.toRoleId, mallItemId, MoneyType.rune);
            }
            else
            {
                PublicWindowManager.Singleton.openTipWindow(1145, 2.0f);
            }
        }

        // The window closes whether the request was sent or refused.
        onClose();
    }

    /// <summary>
    /// Same flow as the rune handler, checking the gold balance and showing tip 1146 on a
    /// shortfall.
    /// </summary>
    void onBtnGoldBuyClick()
    {
        //判断是否有足够的金币
        if (PlayerInfo.Singleton.gold < gold)
        {
            PublicWindowManager.Singleton.openTipWindow(1146, 2.0f);
            onClose();
            return;
        }
        if (type == MallCellIsBuyOrSend.Buy)
        {
			MallStoreService.Singleton.reqBuyMallItem((int)MallType.HeroStore, this.mallItemId, (int)MoneyType.gold, 1);
        }
        else
        {
            if (MallStoreService.Singleton.toRoleId != 0)
            {
                FriendService.Singleton.reqSendGift(MallStoreService.Singleton.toRoleId, mallItemId, MoneyType.gold);
            }
            else
            {
                PublicWindowManager.Singleton.openTipWindow(1145, 2.0f);
            }
        }

        onClose();
    }

    /// <summary>
    /// Same flow, checking the rmb balance and showing tip 1147 on a shortfall.
    /// </summary>
    void onBtnRmbBuyClick()
    {
        //判断是否有足够的人民币

        if (PlayerInfo.Singleton.rmb < rmb)
        {
            PublicWindowManager.Singleton.openTipWindow(1147, 2.0f);
            onClose();
            return;
        }
        if (type == MallCellIsBuyOrSend.Buy)
        {
			MallStoreService.Singleton.reqBuyMallItem((int)MallType.HeroStore, this.mallItemId, (int)MoneyType.rmb, 1);
        }
        else
        {
            if (MallStoreService.Singleton.toRoleId != 0)
            {
                FriendService.Singleton.reqSendGift(MallStoreService.Singleton.toRoleId, mallItemId, MoneyType.rmb);
            }
            else
            {
                PublicWindowManager.Singleton.openTipWindow(1145, 2.0f);
            }
        }
        onClose();
    }

    /// <summary>
    /// Same flow, checking the diamond balance against the jew price and showing tip 1148 on a
    /// shortfall.
    /// </summary>
    void onBtnJewBuyClick()
    {
        //判断是否有足够的钻石
        if (PlayerInfo.Singleton.diamond < jew)
        {
            PublicWindowManager.Singleton.openTipWindow(1148, 2.0f);
            onClose();
            return;
        }
        if (type == MallCellIsBuyOrSend.Buy)
        {
			MallStoreService.Singleton.reqBuyMallItem((int)MallType.HeroStore, this.mallItemId, (int)MoneyType.diamond, 1);
        }
        else
        {
            if (MallStoreService.Singleton.toRoleId != 0)
            {
                FriendService.Singleton.reqSendGift(MallStoreService.Singleton.toRoleId, mallItemId, MoneyType.diamond);
            }
            else
            {
                PublicWindowManager.Singleton.openTipWindow(1145, 2.0f);
            }
        }

        onClose();
    }

    public override void onClose()
    {
        base.onClose();
    }

    protected override void onShow()
    {
        base.onShow();
        // Without a Hashtable parameter, mallItemId and type keep the values from the previous
        // show.
        if (mWinParam != null && mWinParam is Hashtable)
        {
            Hashtable h = mWinParam as Hashtable;
            mallItemId = h.HashToInt("id");
            type = (MallCellIsBuyOrSend)(h.HashToInt("type"));
        }
     
        initData(mallItemId);
    }


    void initData(int id)
    {
        Data.Beans.t_mallBean mallData = BeanFactory.getMallBean(id);
        Res.Singleton.SetImageSprite(mImgItemIcon, mallData.t_item_icon);
        Res.Singleton.SetImageSprite(imgItemBg, mallData.t_bg_icon);

        int priceGold = mallData.t_price_gold;
        int disGPrice = mallData.t_price_discount_gold;
        int priceRmb = mallData.t_price_rmb;
        int disRPrice = mallData.t_price_discount_rmb;
        int priceJew = mallData.t_price_jew;
        int disJPrice = mallData.t_price_discount_jew;

        int priceRune = mallData.t_price_rune;
        int disRunPrice = mallData.t_price_discount_rune;

        // The charged amount prefers the discount price whenever it is nonzero, with no discount
        // timer involved; for a base of 200 and a discount of 150 the gold button charges 150, and
        // a discount of 0 falls back to 200.
        gold = disGPrice == 0 ? priceGold : disGPrice;
        rmb = disRPrice == 0 ? priceRmb : disRPrice;
        jew = disJPrice == 0 ? priceJew : disJPrice;
        rune = disRunPrice == 0 ? priceRune : disRunPrice;


        // Visibility follows the base price, so a currency whose base is 0 hides both its row and
        // its button even if a discount price is set.
        mComPriceShow.getGameobject(0).SetActive(priceGold != 0);
        mComPriceShow.getGameobject(1).SetActive(priceRmb != 0);
        mComPriceShow.getGameobject(2).SetActive(priceJew != 0);
        mComPriceShow.getGameobject(3).SetActive(priceRune != 0);

        this.mBtnGoldBuy.gameObject.SetActive(priceGold != 0);
        this.mBtnRmbBuy.gameObject.SetActive(priceRmb != 0);
        this.mBtnJewBuy.gameObject.SetActive(priceJew != 0);
        this.btnRuneBuy.gameObject.SetActive(priceRune != 0);

        //显示价格
        setText(txtGoldPrice, gold.ToString());
        setText(txtRmbPrice, rmb.ToString());
        setText(txtJewPrice, jew.ToString());
        setText(txtRunePrice, rune.ToString());


    }
}
