/*
 * Reads BagService.gridID each time it is shown and fills the panel from that grid's BagItem and
 * item bean. It holds no binding of its own, so it shows the grid as it was at the last show. Both
 * buttons open WindowItemSell with a mode number, 1 to sell and 2 to use, unless that window is
 * already open.
 */
using Data.Beans;
using Message;
using UnityEngine.UI;

/// <summary>
/// Backpack's item panel: the grid chosen in BagService.gridID (icon, name, count, text), with
/// buttons opening WindowItemSell to sell (1) or use (2) it.
/// </summary>
public class WindowChildItemExplain : BaseUIChildWindow
{
    Image mImgKuang;
    Image mImgIcon;
    Text mTxtName;
    Text mTxtNum;
    Text mTxtDesc;
    Button mBtnSell;
    Button mBtnUse;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mImgKuang = getComponent<Image>(0);
        mImgIcon = getComponent<Image>(1);
        mTxtName = getComponent<Text>(2);
        mTxtNum = getComponent<Text>(3);
        mTxtDesc = getComponent<Text>(4);
        mBtnSell = getComponent<Button>(5);
        mBtnUse = getComponent<Button>(6);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mImgKuang = null;
        mImgIcon = null;
        mTxtName = null;
        mTxtNum = null;
        mTxtDesc = null;
        mBtnSell = null;
        mBtnUse = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnSell, onBtnSellClick);
        addButtonListener(mBtnUse, onBtnUseClick);
    }

    protected override void onShow()
    {
        base.onShow();
        BagItem item;
        if (!SingletonTemplate<BagService>.Singleton.mDicBagList.TryGetValue(SingletonTemplate<BagService>.Singleton.gridID.getProperty(), out item))
            return;
        t_itemBean bean = BeanFactory.getItemBean(item.modelId);
        setText(mTxtNum, item.count.ToString());
        // The count is shown even when the item has no bean; the name, icons and text then keep
        // their old values.
        if (bean == null)
            return;
        setImage(mImgKuang, bean.t_bg_icon);
        setImage(mImgIcon, bean.t_icon);
        setText(mTxtName, bean.t_name);
        setText(mTxtDesc, bean.t_desc);
        // The sell button shows only for items with a positive sell price; the use button is
        // always left visible.
        mBtnSell.gameObject.SetActive(bean.t_sell_price > 0);
    }

    void onBtnSellClick()
    {
        openItemSell(1);
    }

    void onBtnUseClick()
    {
        openItemSell(2);
    }

    void openItemSell(int mode)
    {
        // This check keeps a second click from opening a second sell window on top of the first.
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowItemSell))
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowItemSell, mode, UILayout.Center, UILayer.Popup);
    }
}
