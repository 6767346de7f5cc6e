/*
 * Every public call goes through the Sdk property, so the first call creates the ShareSDK object
 * and attaches both result handlers before any request is sent. The three share methods differ
 * only in title and platform, and each builds the same webpage content in share. Results come back
 * through the two handlers; states other than Success and Fail show nothing, though the sign-in
 * handler still closes the wait window for them.
 */
using System.Collections;
using cn.sharesdk.unity3d;
using UnityEngine;

/// <summary>
/// Sharing and WeChat / QQ sign-in through the ShareSDK component, kept on its own object across
/// scenes. A sign-in's answer closes the wait window; a success goes to
/// LoginManager.disposeShareLoginData, a failure shows "登录失败"; a share's result is
/// shown as a tip, and a successful share is reported to the server (ReqShareSuc).
/// </summary>
public class ShareMrg : SingletonTemplate<ShareMrg>
{
    ShareSDK mSdk;

    ShareSDK Sdk
    {
        get
        {
            // Created on first use only; DontDestroyOnLoad keeps the component and its handlers
            // across scene loads, so later calls reuse the same object.
            if (mSdk == null)
            {
                GameObject go = new GameObject("ShareSDK");
                Object.DontDestroyOnLoad(go);
                mSdk = go.AddComponent<ShareSDK>();
                // Handlers are attached once, when the object is made, so every request sent
                // through Sdk has them.
                mSdk.authHandler = onAuthResult;
                mSdk.shareHandler = onShareResult;
            }
            return mSdk;
        }
    }

    public void authorize(PlatformType platform)
    {
        Sdk.Authorize(platform);
    }

    public void shareToWeChatFriend(string title, string text, string url, string imageUrl, PlatformType platform)
    {
        share(title, text, url, imageUrl, platform);
    }

    public void shareToQQFriend(string title, string text, string url, string imageUrl, PlatformType platform)
    {
        share(title, text, url, imageUrl, platform);
    }

    public void shareToSinaWeiBo(string text, string url, string imageUrl)
    {
        share(null, text, url, imageUrl, PlatformType.SinaWeibo);
    }

    void share(string title, string text, string url, string imageUrl, PlatformType platform)
    {
        ShareContent content = new ShareContent();
        // The Sina Weibo path passes a null title, so no title is set for it.
        if (title != null) content.SetTitle(title);
        content.SetText(text);
        content.SetUrl(url);
        content.SetImageUrl(imageUrl);
        content.SetShareType(ContentType.Webpage);
        Sdk.ShareContent(platform, content);
    }

    void onAuthResult(int reqID, ResponseState state, PlatformType type, Hashtable data)
    {
        // Runs for every answer state, before the state is checked.
        SingletonTemplate<PublicWindowManager>.Singleton.closeServiceDataWindow();
        if (state == ResponseState.Success)
        {
            SingletonTemplate<LoginManager>.Singleton.disposeShareLoginData(type, data);
        }
        else if (state == ResponseState.Fail)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("登录失败", 2f);
        }
    }

    void onShareResult(int reqID, ResponseState state, PlatformType type, Hashtable data)
    {
        if (state == ResponseState.Success)
        {
            // The platform's enum value is sent as an int.
            SingletonTemplate<PlayerService>.Singleton.reqShareSuc((int)type);
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("分享成功", 2f);
        }
        else if (state == ResponseState.Fail)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("分享失败", 2f);
        }
    }
}
