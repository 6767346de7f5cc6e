/*
 * Implements ISdk for Android by forwarding calls to native code. Camera, album, location, quit
 * and analytics start go to methods on the current Unity activity, while push and local
 * notifications go to JPush.JPushBinding. The two payment methods create a plugin Java object on
 * each call, and WxPay builds its signature in C# before handing off.
 */
using UnityEngine;
using System.Collections.Generic;

public class AndroidSdk : ISdk {
    /// <summary>
    /// Obtained once in the constructor; each mJava.Call invokes a Java method by name on this
    /// activity, so every name string must match a method that exists there.
    /// </summary>
    private AndroidJavaObject mJava;

    public AndroidSdk() {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mJava = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    /// <summary>
    /// All four photo methods call the same Java method and differ only in the mode string and the
    /// last two integers: 128 here, 512 in the Full variants.
    /// </summary>
    public void OpenAlbum() {
        mJava.Call("TakePhotoFull", "openAlbum", 1, 1, 128, 128);
    }

    public void TakePhoto() {
        mJava.Call("TakePhotoFull", "takePhoto", 1, 1, 128, 128);
    }

    public void OpenAlbumFull() {
        mJava.Call("TakePhotoFull", "openAlbum", 1, 1, 512, 512);
    }

    public void TakePhotoFull() {
        mJava.Call("TakePhotoFull", "takePhoto", 1, 1, 512, 512);
    }

    public void StartLocation() {
        mJava.Call("StartLocation");
    }

    public void InitPush(string gameobject) {
        JPush.JPushBinding.Init(gameobject);
        JPush.JPushBinding.SetDebug(false);
    }


    public bool IsPushStopped() {
        return JPush.JPushBinding.IsPushStopped();
    }

    public void AddLocalNotification(int builderId, string content, string title,
    int nId, int broadcastTime, string extrasStr) {
        JPush.JPushBinding.AddLocalNotification(builderId, content, title, nId, broadcastTime, extrasStr);
    }

    public void RemoveLocalNotification(int nid) {
        JPush.JPushBinding.RemoveLocalNotification(nid);
    }

    public void ClearLocalNotifications() {
        JPush.JPushBinding.ClearLocalNotifications();
    }

    public void StopPush() {
        JPush.JPushBinding.StopPush();
    }

    public void ResumePush() {
        JPush.JPushBinding.ResumePush();
    }

    /// <summary>
    /// 初始化TDSDK
    /// </summary>
    public void initTalkingData() {
        // The same app id and platform string go to both the Java side and the C#
        // TalkingDataGA.OnStart call.
        mJava.Call("initTalkingData", "YOUR_TALKINGDATA_APP_ID", AppConst.GetPayPlatform());

        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", AppConst.GetPayPlatform());
    }

    public void Alipay(string price, string orderid, string coinName, string coinId) {
        // The string returned by Call<string> is discarded, and the Java side receives coinName,
        // price, coinId, orderid, an order that differs from this method's parameter order.
        AndroidJavaObject mObj = new AndroidJavaObject("com.unity.plugins.aliplay.AlipayManager");
        mObj.Call<string>("Alipay", coinName, price, coinId, orderid);
    }


    public void Quit() {
        mJava.Call("Quit");
    }

    public void WxPay(string orderId) {

        // Random.Range with int bounds excludes the upper bound, so each of the 24 draws is a
        // digit from 0 to 9.
        string noncestr = string.Empty;
        for (int i = 0; i < 24; i++) {
            noncestr += UnityEngine.Random.Range(0, 10).ToString();
        }

        // Ticks count 100-nanosecond units, so dividing by 10,000,000 gives whole seconds of the
        // local DateTime.Now value.
        long timestamp = System.DateTime.Now.Ticks / (10000L * 1000);
        string sign = GetWxSign(orderId, noncestr, timestamp);

        AndroidJavaObject mObj = new AndroidJavaObject("com.unity.plugins.wechat.WechatManager");
        mObj.Call("WxPay", orderId, sign, noncestr, timestamp.ToString());
    }

    /// <summary>
    /// Only the part of each key before '#' reaches the signed string. Any hyphens in the returned
    /// hash text are then removed.
    /// </summary>
    string GetWxSign(string orderId, string nonceStr, long timestamp) {
        Dictionary<string, string> paras = new Dictionary<string, string>();
        paras.Add("appid#appId", "YOUR_WECHAT_APP_ID");
        paras.Add("partnerid#partnerId", "YOUR_WECHAT_PARTNER_ID");
        paras.Add("prepayid#prepayId", orderId);
        paras.Add("package#packageValue", "Sign=WXPay");
        paras.Add("noncestr#nonceStr", nonceStr);
        paras.Add("timestamp#timeStamp", timestamp.ToString());
        string sign = GenerateSignString(paras);
        sign = sign.Replace("-", string.Empty);
        return sign;
    }

    /// <summary>
    /// Keys are cut at '#' and ordered by SortedDictionary's default comparer, so insertion order
    /// does not matter; two keys with the same prefix make Add throw. Example: appid, noncestr,
    /// package, partnerid, prepayid and timestamp are joined as name=value with '&amp;', key=... is
    /// appended last and unsorted, and the MD5 of that string is upper-cased.
    /// </summary>
    static string GenerateSignString(Dictionary<string, string> paras) {
        SortedDictionary<string, string> sParams = new SortedDictionary<string, string>();
        foreach (var dic in paras) {
            sParams.Add(dic.Key.Split('#')[0], dic.Value);
        }
        List<string> ps = new List<string>();
        foreach (var pair in sParams) {
            ps.Add(string.Format("{0}={1}", pair.Key, pair.Value));
        }
        ps.Add("key=YOUR_WECHAT_PAY_KEY");//这个是微信支付密钥！！！
        string str = string.Join("&", ps.ToArray());
        return Tools.getMd5(str).ToUpper();

    }

    public bool IsWXInstalled() {
        return true;
    }

    public bool IsAlipayInstalled() {
        return true;
    }
}
