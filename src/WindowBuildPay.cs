/*
 * Lets the player pay for a coin item with WeChat or Alipay, where the item id arrives as the
 * window parameter. Each button first checks that the matching app is installed; if it is not, a
 * tip is shown and the window stays open. Otherwise it requests the purchase through
 * RechargeService and closes the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class WindowBuildPay : BaseUIWindow
{
    int itemId;
    
    public WindowBuildPay()
    {

    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        
    }

    protected override void clearComponents()
    {
        base.clearComponents();
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btnWx", WxPay);
        addButtonListener("btnaliplay", Alipay);
        addButtonListener("btnClose", delegate
                                        {
                                            this.onClose();
                                        });
    }

    protected override void onShow()
    {
        base.onShow();
        // mWinParam must hold a boxed int, because unboxing any other type throws.
        itemId = (int)mWinParam;
    }

    void Alipay()
    {
        if( !SDKFactory.Get.IsAlipayInstalled() )
        {
            PublicWindowManager.Singleton.openTipWindow(1033,2f);
            return;
        }
        // The second argument is false on this path and true in WxPay.
        RechargeService.Singleton.reqBuyCoin(itemId,false);
        onClose();
    }

    void WxPay()
    {
        if( !SDKFactory.Get.IsWXInstalled() )
        {
            PublicWindowManager.Singleton.openTipWindow(1034,2f);
            return;
        }
        RechargeService.Singleton.reqBuyCoin(itemId,true);
        onClose();
    }
}
