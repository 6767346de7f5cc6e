/*
 * One entry in the exchange store grid. onShow takes a MallItemInfo from the first data item, then
 * initCell looks up the exchange row by its itemId and fills the name, images, the paying item's
 * icon, price, an optional tip and the buy button sprite. The price is paid in a bag item whose id
 * comes from that row. The buy button compares the bag count with getPrice before sending a
 * request, and clicking the cell body broadcasts the row so the window can preview it.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;
/// <summary>
/// 兑换物品的ITEM
/// </summary>
public class CellExchangItem : SampleUICell
{
    #region variable
    Text mTxtName;
    Image mImgitemFarm;
    Image mImgItemIcon;
    UIInterface mObjGoldGroup;
    Image mImgTip;
    Text mTxt_Tip;
    Button mBtnCell;
    Button mBtnBuy;
    Image imgBuy;
    UIInterface mObjDisGoldGroup;

    MallItemInfo data;
    Data.Beans.t_exchangeBean exBean;

    int needItemId;
    #endregion

    public CellExchangItem()
    {

    }

    private void initComponents()
    {
        mTxtName = getComponent<Text>(0);
        mImgitemFarm = getComponent<Image>(1);
        mImgItemIcon = getComponent<Image>(2);
        mObjGoldGroup = getComponent<UIInterface>(3);
        mImgTip = getComponent<Image>(4);
        mTxt_Tip = getComponent<Text>(5);
        mBtnCell = getComponent<Button>(6);
        // Index 7 is read twice: as the Button that takes clicks and, on the next line, as the
        // Image whose sprite shows the buy state.
        mBtnBuy = getComponent<Button>(7);
        imgBuy = getComponent<Image>(7);
        mObjDisGoldGroup = getComponent<UIInterface>(8);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
        addButtonListener(mBtnCell,onBtnCellClick);
        addButtonListener(mBtnBuy, onBtnBuyClick);
    }

    private void onBtnCellClick()
    {
         // WindowExchangeStore.initModel receives this row through STORE_UPDATE_PREF and previews
         // the hero or skin it names.
         SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.STORE_UPDATE_PREF, exBean);

         playChooseVoice();
    }

    private void onBtnBuyClick()
    {
        int num = SingletonTemplate<BagService>.Singleton.getItemNum(needItemId);
        // Example: with a discount of 80 and a count of 100, getPrice is 80, so holding 79 items
        // shows the tip and sends nothing.
        if (num < getPrice())
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1109, 2f);
            return;
        }

        // The request uses the Exchange shop type and the mall item id; the result is handled
        // outside this cell.
        SingletonTemplate<MallStoreService>.Singleton.reqBuyMallItem((int)ShopType.Exchange, data.itemId, 0, 1);
    }


    protected override void onShow()
    {
        base.onShow();
        if (mDatas != null)
        {
            // A first item of any other type leaves data as it was.
            if (mDatas[0] is MallItemInfo)
            {
                data = mDatas[0] as MallItemInfo;
            }
        } 

        initCell();
    }

    private void initCell()
    {
        exBean = BeanFactory.getExchangBean(data.itemId);

        setText(mTxtName, exBean.t_name);
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImgitemFarm, exBean.t_bg_icon);
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImgItemIcon, exBean.t_item_icon);

        // The row names which bag item pays for this exchange; onBtnBuyClick counts that same
        // item.
        needItemId = exBean.t_item_exchang_id;
        Data.Beans.t_itemBean itemBean = BeanFactory.getItemBean(needItemId);

        mObjGoldGroup.setImage(1, itemBean.t_icon);

        mObjGoldGroup.setText(0, getPrice().ToString());
        // With a discount, the main group shows the discounted price and this second group shows
        // the full exchange count.
        mObjDisGoldGroup.gameObject.SetActive(!(exBean.t_item_discount ==0));
        mObjDisGoldGroup.setText(0,exBean.t_exchange_count.ToString());
        mImgTip.gameObject.SetActive(!exBean.t_icon_title.isNullOrEmpty());

        setText(mTxt_Tip, exBean.t_icon_title);

        // The buy button sprite depends on whether the player already has this mall item.
        if (SingletonTemplate<PlayerInfo>.Singleton.getPlayerIsHaveMallStoreItem(data.itemId))
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(imgBuy, "sc-an05");
        }
        else
        {
             SingletonTemplate<Res>.Singleton.SetImageSprite(imgBuy, "sc-an03");
        }
    }

    private int getPrice()
    {
        // A discount of zero means no discount, so the full exchange count is charged.
        return exBean.t_item_discount != 0 ? exBean.t_item_discount : exBean.t_exchange_count;
    }

    public override void onDestroy()
    {
        base.onDestroy();

        mTxtName = null;
        mImgitemFarm = null;
        mImgItemIcon = null;
        mObjGoldGroup = null;
        mImgTip = null;
        mTxt_Tip = null;
        mBtnCell = null;
        mBtnBuy = null;
        mObjDisGoldGroup = null;
        imgBuy = null;
    }
}
