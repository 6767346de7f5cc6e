/*
 * Looks up one player by the numeric role id typed in the input field and shows the server's
 * answer in a sub-panel. The find button sends the request to PlayerService. The reply comes back
 * through the bound obs_resSimpleInfo property, and it reveals and fills the panel that every show
 * hides.
 */
using Message;
using UnityEngine.UI;

/// <summary>
/// Friend search: the typed role id is looked up (PlayerService.reqQuerySimpleInfo) and the
/// answer shown in UIFindPayerInfo, whose button sends the friend request.
/// </summary>
public class WindowFindFriend : BaseUIWindow
{
    InputField mInputId;
    Button mBtnFind;
    Button mBtnClose;
    UIFindPayerInfo playerInfo;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mInputId = getComponent<InputField>(0);
        mBtnFind = getComponent<Button>(1);
        mBtnClose = getComponent<Button>(2);
        playerInfo = new UIFindPayerInfo(getComponent<UIInterface>(3));
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mInputId = null;
        mBtnFind = null;
        mBtnClose = null;
        playerInfo = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnFind, onBtnFindClick);
        addButtonListener(mBtnClose, onClose);
    }

    protected override void onShow()
    {
        base.onShow();
        // The panel stays hidden until a reply arrives, so reopening the window starts with no
        // result shown.
        playerInfo.SetActive(false);
        bindProperty(PlayerService.Singleton.obs_resSimpleInfo, resSimpleInfo, false);
    }

    void onBtnFindClick()
    {
        long roleId;
        // Text that is not a whole long, such as "12ab" or an empty field, sends no request and
        // shows no message.
        if (!long.TryParse(mInputId.text, out roleId))
            return;
        PlayerService.Singleton.reqQuerySimpleInfo(roleId);
    }

    void resSimpleInfo(ResSimpleInfo res)
    {
        // A null reply keeps the panel hidden.
        if (res == null)
            return;
        playerInfo.SetActive(true);
        playerInfo.SetInfo(res, null);
    }
}
