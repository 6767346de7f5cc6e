/*
 * Logs the player in and remembers how they did it, so that later sessions can log in again
 * without asking. Each login path sends a request through HttpReq and writes a "LoginType" key
 * plus the credential keys for that path into PlayerLocalSetting. autoLogin reads those keys back
 * and replays the matching request, falling back to interactive WeChat or QQ authorization when
 * cached data is incomplete. disposeShareLoginData takes an authorization result, sends it to the
 * server and caches it. deletePlayerCode clears every key, so a later autoLogin sends nothing.
 */
using System.Collections;
using UnityEngine;
using cn.sharesdk.unity3d;

public class LoginManager : SingletonTemplate<LoginManager> {

    /// <summary>
    /// Sends the guest request first and then records "Guest", so the next autoLogin takes the
    /// guest branch again.
    /// </summary>
    public void guestLogin() {
        SingletonTemplate<HttpReq>.Singleton.reqGuestLogin();
        SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("LoginType", "Guest");
    }

    /// <summary>
    /// Only stores the type and credentials and sends no request; autoLogin later reads exactly
    /// these three keys for the "IDPassWord" case.
    /// </summary>
    public void setPlayerPassword(string username,string password) {
        SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("LoginType", "IDPassWord");
        SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("username", username);
        SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("password", password);
    }

    /// <summary>
    /// Does nothing when no "LoginType" is stored, for example after deletePlayerCode, and also
    /// does nothing for an unrecognised type through the default case.
    /// </summary>
    public void autoLogin() {
        if (SingletonTemplate<PlayerLocalSetting>.Singleton.hasDataInJson("LoginType")) {
            string loginType = SingletonTemplate<PlayerLocalSetting>.Singleton.getData("LoginType");
            switch (loginType)
            {
                case "Guest":
                    SingletonTemplate<HttpReq>.Singleton.reqGuestLogin();
                    break;
                case "IDPassWord":
                    // Both keys must exist; if either is missing, no request is sent and only the
                    // tip window is shown.
                    if (SingletonTemplate<PlayerLocalSetting>.Singleton.hasDataInJson("username") && SingletonTemplate<PlayerLocalSetting>.Singleton.hasDataInJson("password"))
                    {
                        Hashtable sendDic = new Hashtable();
                        sendDic.Add("username", SingletonTemplate<PlayerLocalSetting>.Singleton.getData("username"));
                        sendDic.Add("password", SingletonTemplate<PlayerLocalSetting>.Singleton.getData("password"));
                        sendDic.Add("platform", AppConst.GetPlatform());
                        sendDic.Add("version", Application.version);
                        SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/login", sendDic);
                        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("自动登录中...", 2);
                    }
                    else
                    {
                        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("帐号密码过期,请重新登录", 2);
                    }
                    break;
                case "WX":
                    // All three cached WeChat keys are required. If any one is missing, it starts
                    // a fresh authorization instead of sending a partial request.
                    if (SingletonTemplate<PlayerLocalSetting>.Singleton.hasDataInJson("openId") && SingletonTemplate<PlayerLocalSetting>.Singleton.hasDataInJson("iconUrlWX") && SingletonTemplate<PlayerLocalSetting>.Singleton.hasDataInJson("nameWX"))
                    {
                        Hashtable sendDic = new Hashtable();
                        sendDic.Add("openId", SingletonTemplate<PlayerLocalSetting>.Singleton.getData("openId"));
                        // The cache keys carry a platform suffix ("iconUrlWX"), but the request
                        // uses the plain field names, the same ones disposeShareLoginData sends.
                        sendDic.Add("iconUrl", SingletonTemplate<PlayerLocalSetting>.Singleton.getData("iconUrlWX"));
                        sendDic.Add("name", SingletonTemplate<PlayerLocalSetting>.Singleton.getData("nameWX"));
                        sendDic.Add("version", Application.version);
                        SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/wxLogin", sendDic);
                    }
                    else {
                        reqWeChatLogin();
                    }
                    break;
                case "QQ":
                    // Same pattern as the WeChat case, using the QQ-suffixed keys written by
                    // disposeShareLoginData.
                    if (SingletonTemplate<PlayerLocalSetting>.Singleton.hasDataInJson("userID") && SingletonTemplate<PlayerLocalSetting>.Singleton.hasDataInJson("iconUrlQQ") && SingletonTemplate<PlayerLocalSetting>.Singleton.hasDataInJson("nameQQ"))
                    {
                        Hashtable sendDic = new Hashtable();
                        sendDic.Add("userID", SingletonTemplate<PlayerLocalSetting>.Singleton.getData("userID"));
                        sendDic.Add("iconUrl", SingletonTemplate<PlayerLocalSetting>.Singleton.getData("iconUrlQQ"));
                        sendDic.Add("name", SingletonTemplate<PlayerLocalSetting>.Singleton.getData("nameQQ"));
                        sendDic.Add("version", Application.version);
                        SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/QQlogin", sendDic);
                    }
                    else
                    {
                        reqQQLogin();
                    }
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Removes all nine keys that the login paths write. A key added to any path must also be added
    /// here, or it will survive a logout.
    /// </summary>
    public void deletePlayerCode() {
        SingletonTemplate<PlayerLocalSetting>.Singleton.DeleteKey("LoginType");
        SingletonTemplate<PlayerLocalSetting>.Singleton.DeleteKey("username");
        SingletonTemplate<PlayerLocalSetting>.Singleton.DeleteKey("password");
        SingletonTemplate<PlayerLocalSetting>.Singleton.DeleteKey("openId");
        SingletonTemplate<PlayerLocalSetting>.Singleton.DeleteKey("iconUrlWX");
        SingletonTemplate<PlayerLocalSetting>.Singleton.DeleteKey("nameWX");
        SingletonTemplate<PlayerLocalSetting>.Singleton.DeleteKey("userID");
        SingletonTemplate<PlayerLocalSetting>.Singleton.DeleteKey("iconUrlQQ");
        SingletonTemplate<PlayerLocalSetting>.Singleton.DeleteKey("nameQQ");
    }

    /// <summary>
    /// Opens the service data window before starting WeChat authorization through ShareMrg.
    /// </summary>
    public void reqWeChatLogin() {
        SingletonTemplate<PublicWindowManager>.Singleton.openServiceDataWindow();
        SingletonTemplate<ShareMrg>.Singleton.authorize(PlatformType.WeChat);
    }

    public void reqQQLogin() {
        SingletonTemplate<PublicWindowManager>.Singleton.openServiceDataWindow();
        SingletonTemplate<ShareMrg>.Singleton.authorize(PlatformType.QQ);
    }

    /// <summary>
    /// Any platform other than WeChat is handled by the QQ branch. The server request is sent
    /// first, and the result is then cached under the keys autoLogin checks.
    /// </summary>
    public void disposeShareLoginData(PlatformType platformType, Hashtable result)
    {
        if (platformType == PlatformType.WeChat)
        {
            Hashtable sendDic = new Hashtable();
            sendDic.Add("openId", result.HashToString("openID"));
            sendDic.Add("iconUrl", result.HashToString("userIcon"));
            // The WeChat name is URL-escaped before sending. The escaped form is also what gets
            // cached, so autoLogin sends it unchanged later.
            sendDic.Add("name", WWW.EscapeURL(result.HashToString("userName")));
            sendDic.Add("version", Application.version);
            SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/wxLogin", sendDic);

            SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("LoginType", "WX");
            SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("openId", result.HashToString("openID"));
            SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("iconUrlWX", result.HashToString("userIcon"));
            SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("nameWX", WWW.EscapeURL(result.HashToString("userName")));
        }
        else {
            Hashtable sendDic = new Hashtable();
            sendDic.Add("userID", result.HashToString("userID"));
            sendDic.Add("iconUrl", result.HashToString("userIcon"));
            // Unlike the WeChat branch, the QQ name is sent and cached without escaping.
            sendDic.Add("name", result.HashToString("userName"));
            sendDic.Add("version", Application.version);
            SingletonTemplate<HttpReq>.Singleton.reqHttp("/LoginServer/QQlogin", sendDic);

            SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("LoginType", "QQ");
            SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("userID", result.HashToString("userID"));
            SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("iconUrlQQ", result.HashToString("userIcon"));
            SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("nameQQ", result.HashToString("userName"));
        }
    }
}
