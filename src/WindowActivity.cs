/*
 * Window that opens a web view at global bean 1080's string parameter followed by "id=" and the
 * player's role ID. The close button shuts the web view before closing the window.
 */
using UnityEngine;

public class WindowActivity: BaseUIWindow
{
    private UIWebview com_webview_hot;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        com_webview_hot = getComponent<UIWebview>("com_webview_hot");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        com_webview_hot = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_close", OnClickClose);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        // For example, role ID 42 gives the parameter string followed by "id=42".
        string tUrl = BeanFactory.getGlobalBean(1080).t_string_param + "id=" + SingletonTemplate<PlayerInfo>.Singleton.roleId;
        com_webview_hot.OpenWebview(tUrl);
        com_webview_hot.SetActive(true);
    }

    private void OnClickClose()
    {
        com_webview_hot.Close();
        onClose();
    }
}
