/*
 * Renders one shop entry in a mall list and handles its two buttons. onShow takes a MallItemInfo
 * and a buy-or-send mode from the cell data. initCell then loads the matching t_mallBean and fills
 * the name, icon, title badge, purchase limit, up to two price slots and the button sprite.
 * Clicking the cell dispatches an info event and writes the item id into MallStoreService's shared
 * mallId, whose listener on each subscribed cell toggles that cell's selection marker. Clicking
 * the action button runs mode-specific checks, then opens either the soul-bone purchase window or
 * WindowBuyHeroOnMall with the id and mode.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Message;

public class CellMallItem : SampleUICell
{

    /// <summary>
    /// Drives one price slot: a main price widget plus a second widget that appears only in
    /// discount mode. The discount flag is fixed at construction, while the amounts and currency
    /// icon are filled in later by Set.
    /// </summary>
    class PriceData
    {
        public string icon;
        public int p;
        public int dp;
        public bool isDis;

        UIInterface ins_p, ins_d;

        public PriceData(UIInterface ins_p,UIInterface ins_d,bool dis)
        {
            this.ins_p = ins_p;
            this.ins_d = ins_d;
            this.isDis = dis;
        }

        /// <summary>
        /// A slot that never receives Set keeps p at 0, which Show and isHas treat as empty.
        /// </summary>
        public void Set(int p,int dp,string icon)
        {
            this.icon = icon;
            this.dp = dp;
            this.p = p;
        }

        public void Show()
        {
            // A zero base price hides both widgets, so an unused second slot disappears entirely.
            if (this.p ==0)
            {
                ins_p.gameObject.SetActive(false);
                ins_d.gameObject.SetActive(false);
                return;
            }
            ins_d.gameObject.SetActive(isDis);
            ins_p.gameObject.SetActive(true);
            ins_p.setImage("img_icon",icon);
            // In discount mode the main widget carries the discounted amount and the second widget
            // the base amount; for p 100 and dp 80 the main shows 80 and the second 100. Without a
            // discount only the base price shows and the second widget stays hidden.
            if (isDis)
            {
                ins_p.setText("txtPrice", dp.ToString());
                ins_d.setText("txtPrice", p.ToString());
            }
            else
            {
                ins_p.setText("txtPrice", p.ToString());
            }
            
        }

        public bool isHas()
        {
            return p != 0;
        }
    }

    #region UI Variables
    private Text mTxtName;
    private Image mImgItemIcon;
    private UIInterface mObjDefPrice;
    private UIInterface mObjDisfPrice;
    private UIInterface mImgTip;
    private Button mBtnCell;
    private Button mBtnBuy;
    #endregion

    Image btnImg;

    private Text txtLimitPrice;
    private GameObject objLimit;

    private Text txtDefGold, txtDefRmb, txtDefJew,txtDefRune;
    private Text txtDisGold, txtDisRmb, txtDisJew, txtDisRune;

    
    private MallItemInfo info;
    private int type;
    Data.Beans.t_mallBean mallBean;

    PriceData pData1,pData2;
    MallCellIsBuyOrSend cellType;
    GameObject objChoose;

    /// <summary>
    /// Looks up child widgets by name; it runs from addListeners, so these references exist before
    /// onShow uses them.
    /// </summary>
    void initComponents()
    {
        mTxtName = this.getComponent<Text>("txtName");
        mBtnCell = this.getComponent<Button>("btnCell");
        mBtnBuy = this.getComponent<Button>("btnBuy");
        btnImg = mBtnBuy.GetComponent<Image>();
        mImgItemIcon = this.getComponent<Image>("imgItemIcon");

        objChoose = getGameobject("objChoose");

    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
        
        this.addButtonListener(this.mBtnBuy, onBtnBuyClick);
        this.addButtonListener(this.mBtnCell, onBtnCellClick);

        // Subscribes to the shared selected-item id; the matching removal in removeListeners stops
        // callbacks to a cell that has been torn down.
        MallStoreService.Singleton.mallId.addListener(this.isChooseMe);
    }

    protected override void removeListeners()
    {
        base.removeListeners();

        MallStoreService.Singleton.mallId.removeListener(this.isChooseMe);
    }

    private void onBtnBuyClick()
    {

        // The analytics call comes before any check, so every click is recorded, including clicks
        // that end in a tip.
        TalkingDataMrg.Singleton.codingMallItemClickToTD(mallBean.t_name);

        
        if (cellType == MallCellIsBuyOrSend.Buy)
        {
            //特殊处理 武魂碎片
            if (mallBean.t_main_type == (int)PropType.SoulBone)
            {
                // Soul-bone items skip the ownership check and use their own purchase window,
                // gated only by remaining stock, where a surplus of 0 shows tip 1136.
                if (info.surplus == 0)
                {
                    PublicWindowManager.Singleton.openTipWindow(1136, 2.0f);
                    return;
                }
                if (WindowManager.Singleton.isWindowOpen(WinNames.WindowBuyItemOnMall) == false)
                {
                    WindowManager.Singleton.open(WinNames.WindowBuyItemOnMall, info.itemId, UILayout.Center, UILayer.Popup);
                }
                return;
            }


            // Any other item the player already owns cannot be bought again.
            if (PlayerInfo.Singleton.getPlayerIsHaveMallStoreItem(info.itemId))
            {
                PublicWindowManager.Singleton.openTipWindow(1137, 2.0f);
                return;
            }
        }
        else
        {
            // In send mode soul-bone items cannot be gifted, and an item id already in
            // sendItemRoles shows tip 1139 instead of opening the window.
            if (mallBean.t_main_type == (int)PropType.SoulBone)
            {
                PublicWindowManager.Singleton.openTipWindow(1138, 2.0f);
                return;
            }

            if (FriendService.Singleton.sendItemRoles.Contains(info.itemId))
            {
                PublicWindowManager.Singleton.openTipWindow(1139, 2.0f);
                return;
            }
        }

        
        // The keys "id" and "type" are the ones WindowBuyHeroOnMall reads back in its onShow; the
        // open check stops a second click from opening the window twice.
        Hashtable h = new Hashtable();
        h.Add("id", info.itemId);
        h.Add("type", (int)cellType);
        if (WindowManager.Singleton.isWindowOpen(WinNames.WindowBuyHeroOnMall) == false)
        {
            WindowManager.Singleton.open(WinNames.WindowBuyHeroOnMall, h, UILayout.Center, UILayer.Popup);
        }
    }

    private void onBtnCellClick()
    {
        GED.Singleton.ED.dispatchEvent((int)(EventEnum_Mall.ShowMallSeriseItemInfo), mallBean);
        playChooseVoice();
        // Setting mallId notifies every subscribed cell, so the previous selection's marker turns
        // off and this one turns on.
        MallStoreService.Singleton.mallId.setProperty( info.itemId);
    }

    private void isChooseMe(int id)
    {
        // Guards against a notification that arrives before the marker object has been looked up.
        if (objChoose == null)
            return;
        objChoose.SetActive(id == info.itemId);
    }

    protected override void onShow()
    {
        base.onShow();

        // Expects mDatas[0] to be the MallItemInfo and mDatas[1] the mode; if the data is missing
        // or of another type, info and cellType keep their earlier values.
        if (mDatas != null)
        {
            if (mDatas[0] is MallItemInfo)
            {
                info = mDatas[0] as MallItemInfo;
                cellType = (MallCellIsBuyOrSend)mDatas[1];
            }
        }
        initCell();
        // Applies the current selection right away, since the listener only fires on later
        // changes.
        isChooseMe( MallStoreService.Singleton.mallId.getProperty());
    }

    void initCell()
    {
        mallBean = BeanFactory.getMallBean(info.itemId);

        type = mallBean.t_item_type;
        this.setText(mTxtName, mallBean.t_name);
        Res.Singleton.SetImageSprite(mImgItemIcon, mallBean.t_item_icon);

        // SetPrice must run before the Show calls because it builds new pData1 and pData2
        // instances each time.
        SetTitle();
        SetLimit();
        SetPrice();
        pData1.Show();
        pData2.Show();

        // The separator between the two price slots shows only when both slots hold a price.
        getGameobject("obj_or").SetActive(pData1.isHas()&&pData2.isHas());
        

        setBtnText();

        this.setImage("img_itembox",mallBean.t_bg_icon);

    }

    string returnBtnImgName(MallCellIsBuyOrSend type)
    {
        switch (type)
        {
            case MallCellIsBuyOrSend.Buy:
                return "sc-an03";
            case MallCellIsBuyOrSend.Send:
                return "sc-an04";
            default:
                return "sc-an03";
        }

    }

    /// <summary>
    /// Picks the action button sprite: in buy mode one sprite for owned items and another
    /// otherwise; in send mode one for items already in sendItemRoles and another otherwise.
    /// </summary>
    void setBtnText()
    {
        if (cellType == MallCellIsBuyOrSend.Buy)
        {
            if (PlayerInfo.Singleton.getPlayerIsHaveMallStoreItem(info.itemId))
            {
                Res.Singleton.SetImageSprite(btnImg, "sc-an05");
            }
            else
            {
                Res.Singleton.SetImageSprite(btnImg, "sc-an03");
            }
        }
        else
        {
            if (FriendService.Singleton.sendItemRoles.Contains(info.itemId))
            {
                Res.Singleton.SetImageSprite(btnImg, "sc-an06");
            }else
				Res.Singleton.SetImageSprite(btnImg,"sc-an04");
        }
    }

    void SetTitle()
    {
        string tip = mallBean.t_icon_title;
        // The badge hides only when there is neither a title text nor an active discount; with a
        // discount but no title it is shown with an empty text.
        if (string.IsNullOrEmpty(tip) && info.discountTime == 0)
        {
            getGameobject("imgTip").SetActive(false);
            return;
        }

        getGameobject("imgTip").SetActive(true);
        setText("txt_Tip", tip);
        setImage("imgTip", getTipImgName(mallBean.t_icon_title));
    }

    void SetLimit()
    {
        // Re-enabling first keeps a disabled state from an earlier display of this cell from
        // carrying over.
        mBtnBuy.enabled = true;
        Tools.ImageGreyToggle(btnImg, info.surplus == 0);
        // A surplus of -1 hides the limit row, 0 greys and disables the button with text 1140, and
        // a positive count such as 3 is formatted into text 1141.
        if (info.surplus == -1)
        {
            getGameobject("objLimit").SetActive(false);
        }
        else
        {
            getGameobject("objLimit").SetActive(true);
            string content = info.surplus == 0 ? BeanFactory.getLanguageContent(1140) : string.Format(BeanFactory.getLanguageContent(1141), info.surplus);
            this.setText("txtLimit"  , content);
            mBtnBuy.enabled = !(info.surplus == 0);
        }

    }

    void SetPrice()
    {
        // Any nonzero discountTime switches both slots to discount mode.
        bool isDiscount = (info.discountTime != 0) ? true : false;

        UIInterface first = getComponent<UIInterface>("objGoldGroup");
        UIInterface sec = getComponent<UIInterface>("objGoldGroup1");
        UIInterface discfirst = getComponent<UIInterface>("objDisGoldGroup");
        UIInterface discsec = getComponent<UIInterface>("objDisGoldGroup1");

        pData1 = new PriceData(first,discfirst,isDiscount);
        pData2 = new PriceData(sec, discsec, isDiscount);

        // cp walks through the slots: each nonzero currency, in the order gold, rmb, diamond,
        // rune, fills the current slot and moves cp to pData2, and the method returns once pData2
        // has been filled. Equals is the default reference comparison because PriceData does not
        // override it. For gold 100, rmb 0, diamond 50 and rune 10, gold fills pData1, diamond
        // fills pData2 and rune is not shown.
        var cp = pData1;

        int p  =mallBean.t_price_gold , dp =mallBean.t_price_discount_gold;

        //gold
        if (p != 0)
        {
            cp.Set(p, dp, PlayerInfo.Singleton.getMoneyImgNameByType(MoneyType.gold));
            cp = pData2;
        }

        p = mallBean.t_price_rmb; dp = mallBean.t_price_discount_rmb;

        //rmb
        if (p != 0)
        {
            cp.Set(p, dp, PlayerInfo.Singleton.getMoneyImgNameByType(MoneyType.rmb));

            if (cp.Equals(pData2))
                return;
            cp = pData2;
        }

        p = mallBean.t_price_jew; dp = mallBean.t_price_discount_jew;

        if (p != 0)
        {
            cp.Set(p, dp, PlayerInfo.Singleton.getMoneyImgNameByType(MoneyType.diamond));

            if (cp.Equals(pData2))
                return;
            cp = pData2;
        }

        p = mallBean.t_price_rune; dp = mallBean.t_price_discount_rune;

        if (p != 0)
        {
            cp.Set(p, dp, PlayerInfo.Singleton.getMoneyImgNameByType(MoneyType.rune));

        }

    }


    /// <summary>
    /// Returns an "atlas;sprite" name for the badge: a text equal to language entry 1142 gets the
    /// zkd02 sprite, and every other text gets the zkd01 sprite.
    /// </summary>
    string getTipImgName(string tip)
    {
        if (tip.Equals(BeanFactory.getLanguageContent(1142)))
        {
            return "atlas_store;zssc-zkd02";
        }
        else if (tip.Equals(BeanFactory.getLanguageContent(1143)))
        {
            return "atlas_store;sc-zkd01";
        }
        else
        {
            return "atlas_store;sc-zkd01";
        }
    }

    public override void onDestroy()
    {
        // Drops the cached widget references after the base teardown.
        base.onDestroy();
        this.mTxtName = null;
        this.mImgItemIcon = null;
        this.mObjDefPrice = null;
        this.mObjDisfPrice = null;
        this.mImgTip = null;
        this.mBtnCell = null;
        this.mBtnBuy = null;

        txtLimitPrice = null;
        objLimit = null;

        txtDefGold = null;
        txtDefRmb = null;
        txtDefJew = null;

        txtDisGold = null;
        txtDisRmb = null;
        txtDisJew = null;

        txtDefRune = null;
        txtDisRune = null;

        objChoose = null;

    }

}
