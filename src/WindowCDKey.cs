/*
 * Window for redeeming a code. The Get button checks the typed text and sends it to PlayerService.
 * The window stays open until the CDResultBack event returns a bool. Then a success or failure tip
 * shows for 2 seconds and the window closes. The event listener is added in addListeners and
 * removed in removeListeners, so results only reach the window while it is listening.
 */
using UnityEngine.UI;

/// <summary>
/// 兑换码
/// </summary>
public class WindowCDKey : BaseUIWindow
{
    private Button mBtnClose;
    private InputField mCom_InputField;
    private Button mBtnGet;

    public WindowCDKey() { }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnClose = getComponent<Button>(0);
        mCom_InputField = getComponent<InputField>(1);
        mBtnGet = getComponent<Button>(2);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        mCom_InputField = null;
        mBtnGet = null;
    }
    
    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
        addButtonListener(mBtnGet, onBtnGetClick);
        SingletonTemplate<GED>.Singleton.ED.addListener((int)E.EVENT_NOTICE.CDResultBack, tipIsSuc);
    }
    
    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)E.EVENT_NOTICE.CDResultBack, tipIsSuc);
    }

    private void tipIsSuc(BaseEvent e)
    {
        // Events without a bool payload are ignored, and the window then stays open.
        if (e != null && e.Data is bool)
        {
            bool result = (bool)e.Data;
            string desStr = result ? BeanFactory.getLanguageContent(1056) : BeanFactory.getLanguageContent(1057);
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(desStr, 2.0f);
            onClose();
        }
    }

    protected override void onShow()
    {
        base.onShow();
    }

    private void onBtnGetClick()
    {
        string cdKeyText = mCom_InputField.text;
        // An empty entry shows tip 1058 and sends nothing.
        if (StringExtension.isNullOrEmpty(cdKeyText))
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1058, 2.0f);
            return;
        }
        // The pattern allows only ASCII letters and digits, at least one of them. "AB12" passes,
        // while "AB-12" or text with a space shows tip 1059.
        var check = new System.Text.RegularExpressions.Regex("^[A-Za-z0-9]+$");
        if (!check.IsMatch(cdKeyText))
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1059, 2.0f);
            return;
        }
        SingletonTemplate<PlayerService>.Singleton.reqCDKey(mCom_InputField.text);
    }
}
