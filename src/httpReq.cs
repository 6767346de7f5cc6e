/*
 * Issues the login-server HTTP requests and turns each text reply, parsed into a Hashtable, into
 * tips, stored player data and global events. reqHttp handles guest login, SDK login, password
 * changes and phone codes, and reqPushHeadIcon uploads a head icon. Every request opens the
 * waiting window, and each of its callbacks closes it first, including the error and timeout ones.
 * Replies carry an integer state where 0 means success.
 */
using UnityEngine;
using System.Collections;
using quicksdk;


public class HttpReq : SingletonTemplate<HttpReq>
{
    public HttpReq() { }



    /// <summary>
    /// Opens the waiting window, which every callback closes again. A password change and a phone
    /// code are answered to their window (ResetCallback), every other request as a login.
    /// </summary>
    public void reqHttp(string url, Hashtable param)
    {
        System.Action<WWW> callback = LoginCallback;
        if (url == "/LoginServer/changePassword" || url == "/LoginServer/phoneCode")
            callback = www => ResetCallback(www, url == "/LoginServer/changePassword");
        // The path is passed relative here, while reqPushHeadIcon builds the full address from
        // HttpUrl itself.
        SingletonTemplate<HttpRequest>.Singleton.Request(url, param, callback, new System.Action(LoginErrorCallback), new System.Action(LoginTimeoutCallback));
        PublicWindowManager.Singleton.openServiceDataWindow();
    }

    public void reqGuestLogin()
    {
        Hashtable param = new Hashtable();
        // Guest identity is the device's unique identifier, sent with the platform and the app
        // version.
        param.Add("imei", SystemInfo.deviceUniqueIdentifier);
        param.Add("platform", AppConst.GetPlatform());
        param.Add("version", Application.version);
        reqHttp("/LoginServer/guestLogin", param);
    }

    public void reqQuickyLogin(UserInfo userInfo)
    {
        Hashtable param = new Hashtable();
        // The platform field is the SDK's channel type, and uid and token come from the SDK's user
        // info.
        param.Add("platform", QuickSDK.getInstance().channelType());
        param.Add("uid", userInfo.uid);
        param.Add("token", userInfo.token);
        param.Add("version", Application.version);
        reqHttp("/LoginServer/quickLogin", param);
    }

    private void LoginCallback(WWW www)
    {
        PublicWindowManager.Singleton.closeServiceDataWindow();
        Hashtable reply = www.text.ToHashtable();
        // A null parse result ends the callback with no tip, after the waiting window has already
        // been closed.
        if (reply == null)
            return;

        loginState(reply);
    }

    private void ResetCallback(WWW www, bool change)
    {
        PublicWindowManager.Singleton.closeServiceDataWindow();
        Hashtable reply = www.text.ToHashtable();
        if (reply == null)
            return;
        // A failure shows the state's tip as a login does; a sent phone code shows nothing.
        int state = reply.HashToInt("state");
        if (state != 0)
            PublicWindowManager.Singleton.openTipWindow(state < 0 && state >= -14 ? 975 - state : 990, 2f);
        if (change)
            GED.Singleton.ED.dispatchEvent(state == 0 ? (int)WindowEvents.Event_reset_reptSuc : (int)WindowEvents.Event_reset_reptFailed, null);
    }

    private void loginState(Hashtable hash)
    {
        // Tip ids follow 975 - state for 0 through -14 (state -7 shows 982) and are 990 otherwise.
        // State -4 also reports LoginServerError, and -13 marks the account as bound and
        // dispatches WeiXinBindSuccess.
        switch (hash.HashToInt("state"))
        {
            case 0:
                PlayerInfo.Singleton.SetToken(hash.HashToString("token"));
                PlayerInfo.Singleton.SetUserId(hash.HashToString("userID"));
                Hashtable[] servers = hash.HashToHashArr("servers");
                ServiceListManager.Singleton.setServiceList(servers);
                // The token, user id and server list are all set before LoginServerSucess fires,
                // so its listeners can read them.
                GED.Singleton.ED.dispatchEvent((int)EventId.LoginServerSucess, null);
                PublicWindowManager.Singleton.openTipWindow(975, 2f);
                break;
            case -1: PublicWindowManager.Singleton.openTipWindow(976, 2f); break;
            case -2: PublicWindowManager.Singleton.openTipWindow(977, 2f); break;
            case -3: PublicWindowManager.Singleton.openTipWindow(978, 2f); break;
            case -4:
                PublicWindowManager.Singleton.openTipWindow(979, 2f);
                GED.Singleton.ED.dispatchEvent((int)EventId.LoginServerError, null);
                break;
            case -5: PublicWindowManager.Singleton.openTipWindow(980, 2f); break;
            case -6: PublicWindowManager.Singleton.openTipWindow(981, 2f); break;
            case -7: PublicWindowManager.Singleton.openTipWindow(982, 2f); break;
            case -8: PublicWindowManager.Singleton.openTipWindow(983, 2f); break;
            case -9: PublicWindowManager.Singleton.openTipWindow(984, 2f); break;
            case -10: PublicWindowManager.Singleton.openTipWindow(985, 2f); break;
            case -11: PublicWindowManager.Singleton.openTipWindow(986, 2f); break;
            case -12: PublicWindowManager.Singleton.openTipWindow(987, 2f); break;
            case -13:
                PublicWindowManager.Singleton.openTipWindow(988, 2f);
                PlayerInfo.Singleton.setIsBind(true);
                GED.Singleton.ED.dispatchEvent((int)EventId.WeiXinBindSuccess, null);
                break;
            case -14: PublicWindowManager.Singleton.openTipWindow(989, 2f); break;
            default: PublicWindowManager.Singleton.openTipWindow(990, 2f); break;
        }
    }

    private void LoginErrorCallback()
    {
        PublicWindowManager.Singleton.closeServiceDataWindow();
        PublicWindowManager.Singleton.openTipWindow(991, 2f);
    }

    private void LoginTimeoutCallback()
    {
        PublicWindowManager.Singleton.closeServiceDataWindow();
        PublicWindowManager.Singleton.openTipWindow(992, 2f);
    }

    public void reqPushHeadIcon(byte[] bytes)
    {
        WWWForm form = new WWWForm();
        form.AddField("token", PlayerInfo.Singleton.token);
        form.AddField("userID", PlayerInfo.Singleton.userId);
        form.AddField("roleId", PlayerInfo.Singleton.roleId.ToString());
        // Unity's third AddBinaryData argument is the mime type, here derived from the image
        // bytes.
        form.AddBinaryData("headIcon", bytes, Tools.GetImageFormat(bytes));
        // Unlike reqHttp there is no timeout handler; failures go to PushLose, which shows the
        // same tip as a rejected upload.
        SingletonTemplate<HttpRequest>.Singleton.RequestWebForm(SingletonTemplate<HttpRequest>.Singleton.HttpUrl + "/LoginServer/SubmitHeadIcon", form, new System.Action<WWW>(PushCallBack), new System.Action<string>(PushLose));
        PublicWindowManager.Singleton.openServiceDataWindow();
    }

    private void PushCallBack(WWW www)
    {
        PublicWindowManager.Singleton.closeServiceDataWindow();
        Hashtable reply = www.text.ToHashtable();
        if (reply == null)
            return;

        int state = reply.HashToInt("state");
        if (state == 0)
        {
            PlayerInfo.Singleton.setHeadUrl(reply.HashToString("headIconUrl"));
            PublicWindowManager.Singleton.openTipWindow(993, 2f);
            // The returned URL is stored locally first, then reported to the game server through
            // PlayerService.
            PlayerService.Singleton.reqUploadHeadIcon(reply.HashToString("headIconUrl"));
        }
        else
            PublicWindowManager.Singleton.openTipWindow(994, 2f);
    }

    private void PushLose(string error)
    {
        Logger.err("上传头像失败:" + error);
        PublicWindowManager.Singleton.closeServiceDataWindow();
        PublicWindowManager.Singleton.openTipWindow(994, 2f);
    }
}
