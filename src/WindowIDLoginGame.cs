/*
 * Account-and-password login dialog. Confirm checks that both fields are filled and that the
 * password is letters and digits only, then posts the username, password, platform and app version
 * to the login endpoint. The result comes back as global login events. On success the entered
 * credentials are stored through LoginManager and the window closes; on failure the stored code is
 * deleted and both fields are cleared. The dialog can also open the change-password or register
 * window.
 */
using System.Text.RegularExpressions;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class WindowIDLoginGame : BaseUIWindow
{

    InputField mCom_InputID;
    InputField mCom_InputPassword;
    Button mBtnForgetPassword;
    Button mBtnClose;
    Button mBtnSure;

    Button btnRegister;

    protected override void cacheComponents()
    {
        base.cacheComponents();

        // Components are fetched by index, so the window's bound component list must keep the
        // order 0 to 5 used here.
        mCom_InputID = getComponent<InputField>(0);
        mCom_InputPassword = getComponent<InputField>(1);
        mBtnForgetPassword = getComponent<Button>(2);
        mBtnClose = getComponent<Button>(3);
        mBtnSure = getComponent<Button>(4);

        btnRegister = getComponent<Button>(5);
    }

    protected override void clearComponents()
    {
        base.clearComponents();

        mCom_InputID = null;
        mCom_InputPassword = null;
        mBtnForgetPassword = null;
        mBtnClose = null;
        mBtnSure = null;

        btnRegister = null;
    }

    protected override void addListeners()
    {
        base.addListeners();


        addButtonListener(mBtnForgetPassword, onBtnForgetPasswordClick);
        addButtonListener(mBtnClose, onClose);
        addButtonListener(mBtnSure, onBtnSureClick);

        addButtonListener(btnRegister, onBtnRegister);

        // Clearing first keeps repeated addListeners calls from stacking duplicate end-edit
        // handlers on the password field.
        mCom_InputPassword.onEndEdit.RemoveAllListeners();
        mCom_InputPassword.onEndEdit.AddListener(onValueChange);

        // These handlers sit on the global dispatcher and are removed in removeListeners, so they
        // fire only while the window is listening.
        SingletonTemplate<GED>.Singleton.ED.addListener((int)EventId.LoginServerSucess, loginSucCloseWin);
        SingletonTemplate<GED>.Singleton.ED.addListener((int)EventId.LoginServerError, loginFailedCloseWin);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)EventId.LoginServerSucess, loginSucCloseWin);
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)EventId.LoginServerError, loginFailedCloseWin);
    }

    void loginSucCloseWin(BaseEvent e)
    {
        // The fields are read when the event arrives, so they must still hold the values that were
        // submitted.
        SingletonTemplate<LoginManager>.Singleton.setPlayerPassword(mCom_InputID.text, mCom_InputPassword.text);
        onClose();
    }

    void loginFailedCloseWin(BaseEvent e)
    {
        SingletonTemplate<LoginManager>.Singleton.deletePlayerCode();
        mCom_InputPassword.text = string.Empty;
        mCom_InputID.text = string.Empty;
    }

    void onValueChange(string str)
    {
        // Needs one or more ASCII letters or digits: abc123 passes, while ab_12 or an empty string
        // fails.
        Regex regex = new Regex("^[A-Za-z0-9]+$");
        if (!regex.IsMatch(mCom_InputPassword.text))
        {
            //输入的密码只能是数字和英文
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1044, 2);
        }
    }

    void onBtnForgetPasswordClick()
    {
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowChangePassword))
        {
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowChangePassword, null, UILayout.Center, UILayer.Popup);
        }

    }
    //注册账号
    void onBtnRegister()
    {
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowRegisterGame))
        {
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowRegisterGame, false, UILayout.Center, UILayer.Popup);
        }
        // The login dialog closes after the register window is requested, whether or not that
        // window was already open.
        onClose();
    }

    void onBtnSureClick()
    {
        // The empty checks run before the character check, so a blank field gets its own tip.
        if (string.IsNullOrEmpty(mCom_InputID.text) || string.IsNullOrEmpty(mCom_InputPassword.text))
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1051, 2);
            return;
        }
        Regex regex = new Regex("^[A-Za-z0-9]+$");
        if (!regex.IsMatch(mCom_InputPassword.text))
        {
            //输入的密码只能是数字和英文
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1044, 2);
            return;
        }
        Hashtable data = new Hashtable();
        data.Add("username", mCom_InputID.text);
        data.Add("password", mCom_InputPassword.text);
        data.Add("platform", AppConst.GetPlatform());
        data.Add("version", Application.version);
        SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/login", data);
    }

    protected override void onShow()
    {
        base.onShow();
    }

}
