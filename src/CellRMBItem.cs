/*
 * Fills one coin-store entry and handles its purchase. onShow reads the t_coinmallBean from the
 * first cell datum, shows its name, icon, price and description, and keeps the bean. The buy
 * button opens a confirmation popup, and its confirm callback sends reqBuyCoin with that bean's
 * id.
 */
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;

public class CellRMBItem : SampleUICell
{
    private Button btnBuy;
    private Text txtCount;
    private Image imgIcon;
    private Text txtPrice;
    private Text txtDes;
    private t_coinmallBean bean;

    private void initCompent()
    {
        btnBuy = this.getComponent<Button>((int)EScriptName.btnBuy);
        txtCount = this.getComponent<Text>((int)EScriptName.txtCount);
        imgIcon = this.getComponent<Image>((int)EScriptName.imgIcon);
        txtPrice = this.getComponent<Text>((int)EScriptName.txtPrice);
        txtDes = this.getComponent<Text>((int)EScriptName.txtDes);
    }

    protected override void addListeners()
    {
        base.addListeners();
        // Looked up here so the button exists before its listener is attached.
        initCompent();

        addButtonListener(btnBuy, buy);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
    }

    protected override void onShow()
    {
        base.onShow();

        // Kept in a field because sureBuy runs later from the popup and needs this id.
        bean = (mDatas[0] as t_coinmallBean);
        setText(txtCount, bean.t_name);

        SingletonTemplate<Res>.Singleton.SetImageSprite(imgIcon, bean.t_item_icon);

        // A non-empty discount price replaces the regular one.
        string strPrice = (!bean.t_price_discount.isNullOrEmpty() ? bean.t_price_discount : bean.t_price);
        setText(txtPrice, strPrice);

        setText(txtDes, bean.t_description);
    }

    private void buy()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow("你确定要购买此商品吗", sureBuy, null, "确定", "取消", "提示");
    }

    private void sureBuy()
    {

        SingletonTemplate<RechargeService>.Singleton.reqBuyCoin(bean.t_id);

    }

    public override void onDestroy()
    {
        base.onDestroy();
        btnBuy = null;
        txtCount = null;
        imgIcon = null;
        txtPrice = null;
        txtDes = null;
    }
}
