/*
 * Password reset window that works by phone verification. The user asks for an SMS code, which
 * sends the phone number and locks the request button behind a 60-second countdown. Submitting
 * validates all four fields and sends password, phone, code and platform to the server. Results
 * come back as events on the GED dispatcher. Success closes the window and wipes the saved login
 * data; failure clears the code and password fields.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Text.RegularExpressions;

public class WindowChangePassword : BaseUIWindow
{
    Button mBtnClose;
    InputField mCom_PhoneNum;
    InputField mCom_code;
    InputField mCom_Password;
    InputField mCom_ResurePassword;
    Button mBtnRegister;
    Button mBtnGetAuthcode;
    Text mTxtShowTime;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnClose = getComponent<Button>(0);
        mCom_PhoneNum = getComponent<InputField>(1);
        mCom_code = getComponent<InputField>(2);
        mCom_Password = getComponent<InputField>(3);
        mCom_ResurePassword = getComponent<InputField>(4);
        mBtnRegister = getComponent<Button>(5);
        mBtnGetAuthcode = getComponent<Button>(6);
        mTxtShowTime = getComponent<Text>(7);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        mCom_PhoneNum = null;
        mCom_code = null;
        mCom_Password = null;
        mCom_ResurePassword = null;
        mBtnRegister = null;
        mBtnGetAuthcode = null;
        mTxtShowTime = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
        addButtonListener(mBtnRegister, onBtnRegisterClick);
        addButtonListener(mBtnGetAuthcode, onBtnGetAuthcodeClick);
        // Subscribed here and removed in removeListeners, so results are handled only while the
        // window is live.
        SingletonTemplate<GED>.Singleton.ED.addListener((int)WindowEvents.Event_reset_reptSuc, changeSuc);
        SingletonTemplate<GED>.Singleton.ED.addListener((int)WindowEvents.Event_reset_reptFailed, changeFailed);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)WindowEvents.Event_reset_reptSuc, changeSuc);
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)WindowEvents.Event_reset_reptFailed, changeFailed);
    }

    //修改成功刷新数据
    private void changeSuc(BaseEvent e) {
        onClose();
        SingletonTemplate<LoginManager>.Singleton.deletePlayerCode();
    }

    /// <summary>
    /// Only the code and new password are cleared. The phone number and the confirmation field keep
    /// their text.
    /// </summary>
    private void changeFailed(BaseEvent e) {
        mCom_code.text = string.Empty;
        mCom_Password.text = string.Empty;
    }

    /// <summary>
    /// Checks run in a fixed order and stop at the first failure: all fields filled (1043),
    /// password alphanumeric (1044), the two passwords equal (1045), confirmation alphanumeric
    /// (1044), and phone format (1047). Only then is the request sent.
    /// </summary>
    private void onBtnRegisterClick() {
        if (mCom_PhoneNum.text.isNullOrEmpty()|| mCom_code.text.isNullOrEmpty()|| mCom_Password.text.isNullOrEmpty()|| mCom_ResurePassword.text.isNullOrEmpty())
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1043,2);
            return;
        }
        // Accepts one or more ASCII letters or digits. Spaces, symbols or an empty string fail.
        Regex reg = new Regex(@"^[A-Za-z0-9]+$");
        if (!reg.IsMatch(mCom_Password.text))
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1044,2);
            return;
        }
        if (mCom_Password.text.CompareTo(mCom_ResurePassword.text) != 0)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1045, 2);
            return;
        }
        if (!reg.IsMatch(mCom_ResurePassword.text))
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1044, 2);
            return;
        }

        // Requires exactly 11 digits starting with 13, 14, 15, 17 or 18. For example,
        // "13812345678" is the prefix "13" plus nine digits, and it passes.
        Regex phoneReg = new Regex("^(13|14|15|17|18)[0-9]{9}$");
        if (!phoneReg.IsMatch(mCom_PhoneNum.text))
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1047, 2);
            return;
        }

        Hashtable sendDic = new Hashtable();
        sendDic.Add("password", mCom_Password.text);
        sendDic.Add("phone", mCom_PhoneNum.text);
        sendDic.Add("code", mCom_code.text);

        sendDic.Add("platform", AppConst.GetPlatform());
        SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/changePassword", sendDic);
    }

    /// <summary>
    /// Uses the same phone check as submission, so no code request is sent for a malformed number.
    /// </summary>
    private void onBtnGetAuthcodeClick()
    {
        Regex phoneReg = new Regex("^(13|14|15|17|18)[0-9]{9}$");
        if (!phoneReg.IsMatch(mCom_PhoneNum.text))
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1047, 2);
            return;
        }

        Hashtable sendDic = new Hashtable();
        sendDic.Add("phone", mCom_PhoneNum.text);
        SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/phoneCode", sendDic);

        // The button is disabled right after the request and re-enabled only by timeOver.
        mBtnGetAuthcode.interactable = false;
        startCoroutine(timeOver(60));
    }

    /// <summary>
    /// Starting from 60, the text shows 60, 59, …, 1, one second apart. Once time reaches 0 the
    /// button is enabled again and the text switches to language entry 1049.
    /// </summary>
    IEnumerator timeOver(int time) {
        while (time>0)
        {
            mTxtShowTime.text = string.Format(BeanFactory.getLanguageContent(1048), time);
            yield return new WaitForSeconds(1);
            time -= 1;
        }
        if (time <= 0)
        {
            mBtnGetAuthcode.interactable = true;
            mTxtShowTime.text = BeanFactory.getLanguageContent(1049);
        }
    }

    protected override void onShow()
    {
        base.onShow();
    }
}
