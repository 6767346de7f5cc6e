/*
 * Account registration dialog. End-edit handlers give early tips for a bad password, a mismatched
 * confirmation or a bad phone number. The register button repeats every check before posting the
 * form, which includes the device id and the bind flag taken from the window parameter. The code
 * button posts the phone number and locks itself for a 60-second countdown. Either the
 * login-success or the bind-success event stores the phone number and password as credentials,
 * reports a collection event and closes the window.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using System;


public class WindowRegisterGame : BaseUIWindow
{
    private Button mBtnClose;
    private InputField mCom_IDInput;
    private InputField mCom_Password;
    private InputField mCom_PasswordResure;
    private InputField mCom_PhoneNum;
    private InputField mCom_AuthCode;
    private Button mBtnRegister;

    //发送验证码button 和 时间text

    private Button mBtnGetAuthcode;
    private Text txtCodeShow;

    /// <summary>
    /// Set from mWinParam in onShow and sent as the bind field, so the window must be opened with a
    /// bool.
    /// </summary>
    private bool isBind = false;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        // Indices 0 to 8 must follow the order of the window's bound component list.
        mBtnClose = getComponent<Button>(0);
        mCom_IDInput = getComponent<InputField>(1);
        mCom_Password = getComponent<InputField>(2);
        mCom_PasswordResure = getComponent<InputField>(3);
        mCom_PhoneNum = getComponent<InputField>(4);
        mCom_AuthCode = getComponent<InputField>(5);
        mBtnRegister = getComponent<Button>(6);

        mBtnGetAuthcode = getComponent<Button>(7);
        txtCodeShow = getComponent<Text>(8);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        mCom_IDInput = null;
        mCom_Password = null;
        mCom_PasswordResure = null;
        mCom_PhoneNum = null;
        mCom_AuthCode = null;
        mBtnRegister = null;

        mBtnGetAuthcode = null;
        txtCodeShow = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
        addButtonListener(mBtnGetAuthcode, onBtnGetAuthcodeClick);
        addButtonListener(mBtnRegister, onBtnRegisterGame);


        mCom_Password.onEndEdit.AddListener(onValueChangePassWord);
        mCom_PasswordResure.onEndEdit.AddListener(onValueChangePassWordResure);
        mCom_PhoneNum.onEndEdit.AddListener(onValueChangePhoneNum);

        // Both results close the window the same way, so registration and binding share one
        // success path.
        SingletonTemplate<GED>.Singleton.ED.addListener((int)EventId.LoginServerSucess, registerSuc);
        SingletonTemplate<GED>.Singleton.ED.addListener((int)EventId.WeiXinBindSuccess, bindSuc);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)EventId.LoginServerSucess, registerSuc);
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)EventId.WeiXinBindSuccess, bindSuc);
    }

    void registerSuc(BaseEvent e)
    {
        // The phone number, not the entered username, is passed as the first credential.
        SingletonTemplate<LoginManager>.Singleton.setPlayerPassword(mCom_PhoneNum.text, mCom_Password.text);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 10601);
        onClose();
    }

    void bindSuc(BaseEvent e)
    {
        SingletonTemplate<LoginManager>.Singleton.setPlayerPassword(mCom_PhoneNum.text, mCom_Password.text);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 10601);
        onClose();
    }

    void onValueChangePassWord(string str)
    {
        Regex regex = new Regex("^[A-Za-z0-9]+$");
        if (!regex.IsMatch(str))
        {
            //输入的密码只能是数字和英文
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1044, 2);
            // Only the password field is cleared on a bad entry; the confirmation keeps its text.
            mCom_Password.text = string.Empty;
        }
    }

    void onValueChangePassWordResure(string str)
    {
        // Runs only when the confirmation field finishes editing, so a later change to the
        // password is caught again at submit.
        if (mCom_Password.text.CompareTo(str) != 0)
        {
            //确认密码与密码不一致
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1045, 2);
        }
    }

    void onValueChangePhoneNum(string str)
    {
        // Eleven digits starting 13 to 19: a 13 prefix plus nine more digits passes, while a 12
        // prefix or ten digits in all fails.
        Regex regex = new Regex("^(13|14|15|16|17|18|19)[0-9]{9}$");
        if (!regex.IsMatch(str))
        {
            //请输入正确的手机号码
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1047, 2);
        }
    }

    void onBtnRegisterGame()
    {
        // Every field must be non-empty before any format check, so a blank field gets its own
        // tip.
        if (mCom_IDInput.text.isNullOrEmpty() || mCom_Password.text.isNullOrEmpty() || mCom_PasswordResure.text.isNullOrEmpty() || mCom_PhoneNum.text.isNullOrEmpty()  || mCom_AuthCode.text.isNullOrEmpty())
        {
            //数据不能为空
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1043);
            return;
        }
        //只能为数字和英文
        Regex regex = new Regex("^[A-Za-z0-9]+$");
        if (!regex.IsMatch(mCom_Password.text))
        {
            //输入的密码只能是数字和英文
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1044, 2);
            return;
        }


        if (mCom_Password.text.CompareTo(mCom_PasswordResure.text) != 0)
        {
            //确认密码与密码不一致
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1045, 2);
            return;
        }

        if (!regex.IsMatch(mCom_PasswordResure.text))
        {
            //确认输入的密码只能是数字和英文
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1044, 2);
            return;
        }

        //请输入正确的手机号码
        Regex phoneReg = new Regex("^(13|14|15|16|17|18|19)[0-9]{9}$");
        if (!phoneReg.IsMatch(mCom_PhoneNum.text))
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1047, 2);
            return;
        }

        // No response is read here; the window reacts only to the success events it listens for.
        Hashtable dataNew = new Hashtable();
        dataNew.Add("username", mCom_IDInput.text);
        dataNew.Add("password", mCom_Password.text);
        dataNew.Add("phone", mCom_PhoneNum.text);
        dataNew.Add("code", mCom_AuthCode.text);
        dataNew.Add("imei", SystemInfo.deviceUniqueIdentifier);
        dataNew.Add("bind", isBind);
        dataNew.Add("platform", AppConst.GetPlatform());
        dataNew.Add("version", Application.version);
        SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/registerGame", dataNew);
    }

    void onBtnGetAuthcodeClick()
    {
        //请输入正确的手机号码
        Regex phoneReg = new Regex("^(13|14|15|16|17|18|19)[0-9]{9}$");
        if (!phoneReg.IsMatch(mCom_PhoneNum.text))
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1047, 2);
            return;
        }
        Hashtable sendDic = new Hashtable();
        sendDic.Add("phone", mCom_PhoneNum.text);
        SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/phoneCode", sendDic);
        // The button is disabled without waiting for the request to return, so a failed send still
        // waits out the countdown.
        mBtnGetAuthcode.interactable = false;
        startCoroutine(timeOver(60));
    }

    /// <summary>
    /// 60S倒计时
    /// </summary>
    IEnumerator timeOver(int time)
    {
        // Counts down once per second: starting at 60, the label shows 60, 59 and so on down to 1.
        // Then the button is re-enabled and the label gets the unformatted language text.
        while (time > 0)
        {
            txtCodeShow.text = string.Format(BeanFactory.getLanguageContent(1049), time);
            yield return new WaitForSeconds(1);
            time--;
        }
        if (time <= 0)
        {
            mBtnGetAuthcode.interactable = true;
            txtCodeShow.text = BeanFactory.getLanguageContent(1049);
            yield break;
        }

    }

    protected override void onShow()
    {
        base.onShow();
        // The direct cast throws if the parameter is null or not a bool; the login dialog opens
        // this window with false.
        isBind = (bool)mWinParam;
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 10501);
    }
}
