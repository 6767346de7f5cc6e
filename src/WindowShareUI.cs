/*
 * Share panel with one button per social target. onShow reads an optional bool window parameter
 * and shows the two WeChat buttons only when it is true. Each click loads a global config row,
 * splits its string parameter on ';' and passes the parts to ShareMrg; if the config row is
 * missing, the click does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using cn.sharesdk.unity3d;

public class WindowShareUI : BaseUIWindow
{
    #region UI Variables
    private Button mBtnClose;
    private Button mBtnWx;
    private Button mBtnWxFriend;
    private Button mBtnQQ;
    private Button mBtnSina;
    private Button mBtnQZone;
    #endregion
    private bool isShowWechat;


    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnClose = getComponent<Button>(0);
        mBtnWx = getComponent<Button>(1);
        mBtnWxFriend = getComponent<Button>(2);
        mBtnQQ = getComponent<Button>(3);
        mBtnSina = getComponent<Button>(4);
        mBtnQZone = getComponent<Button>(5);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        mBtnWx = null;
        mBtnWxFriend = null;
        mBtnQQ = null;
        mBtnSina = null;
        mBtnQZone = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, this.onClose);
        addButtonListener(mBtnWx, this.onBtnWxClick);
        addButtonListener(mBtnWxFriend, onBtnWxFriendClick);
        addButtonListener(mBtnQQ, onBtnQQClick);
        addButtonListener(mBtnSina, onBtnSinaClick);
        addButtonListener(mBtnQZone, onBtnQZoneClick);

    }
    protected override void onShow()
    {
        base.onShow();
        // The parameter is either null, which hides the WeChat buttons, or a boxed bool.
        if (mWinParam == null)
        {
            isShowWechat = false;
        }
        else
        {
            isShowWechat = (bool)mWinParam;
        }
        this.mBtnWx.gameObject.SetActive(isShowWechat);
        this.mBtnWxFriend.gameObject.SetActive(isShowWechat);
    }

    void onBtnWxClick()
    {
        var globalTable = BeanFactory.getGlobalBean((int)GlobalEnum.WXURLINFO);
        if (globalTable == null)
        {
            return;
        }

        // The config string must hold at least four ';'-separated parts, which are passed in order
        // as the four leading share arguments.
        string[] paramList = globalTable.t_string_param.split(';');
        ShareMrg.Singleton.shareToWeChatFriend(paramList[0], paramList[1], paramList[2], paramList[3], PlatformType.WeChat);
    }

    void onBtnWxFriendClick()
    {
        var globalTable = BeanFactory.getGlobalBean((int)GlobalEnum.WXURLINFO);
        if (globalTable == null)
        {
            return;
        }

        string[] paramList = globalTable.t_string_param.split(';');
        // Uses the same config row as the WeChat button and differs only in passing the
        // WeChatMoments platform type.
        ShareMrg.Singleton.shareToWeChatFriend(paramList[0], paramList[1], paramList[2], paramList[3], PlatformType.WeChatMoments);
    }

    void onBtnQQClick()
    {
		var globalTable = BeanFactory.getGlobalBean((int)GlobalEnum.QQURLINFO);
        if (globalTable == null)
        {
            return;
        }

        string[] paramList = globalTable.t_string_param.split(';');
        ShareMrg.Singleton.shareToQQFriend(paramList[0], paramList[1], paramList[2], paramList[3], PlatformType.QQ);
    }

    void onBtnSinaClick()
    {
		var globalTable = BeanFactory.getGlobalBean((int)GlobalEnum.SINAURLINFO);
        if (globalTable == null)
        {
            return;
        }

        string[] paramList = globalTable.t_string_param.split(';');
        // Sina sharing takes only the first three parts.
        ShareMrg.Singleton.shareToSinaWeiBo(paramList[0], paramList[1], paramList[2]);
    }

    void onBtnQZoneClick()
    {
		// QZone reuses the QQ config row and changes only the platform type passed to ShareMrg.
		var globalTable = BeanFactory.getGlobalBean((int)GlobalEnum.QQURLINFO);
        if (globalTable == null)
        {
            return;
        }

        string[] paramList = globalTable.t_string_param.split(';');
        ShareMrg.Singleton.shareToQQFriend(paramList[0], paramList[1], paramList[2],paramList[3], PlatformType.QZone);
    }

}
