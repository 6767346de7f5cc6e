/*
 * A MonoBehaviour that exposes itself through the static Get and forwards UI requests to the ISdk
 * from SDKFactory.Get. It receives native results through methods that each take one string. Start
 * passes this GameObject's name to InitPush and then starts analytics.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class SDKHandler : MonoBehaviour {
    private static SDKHandler instance;

    public string playerLoactionInfo {
        get;
        private set;
    }

    /// <summary>
    /// Null until Awake runs; a later instance replaces the earlier one.
    /// </summary>
    public static SDKHandler Get {
        get {
            return instance;
        }
    }

    public enum SDKEvent {
        /// <summary>
        /// SelectImg takes the next value, 600001, which OnTakePhoto dispatches.
        /// </summary>
        Start = 600000,
        SelectImg,
    }

    void Awake() {
        instance = this;
    }

    void Start() {
        SDKFactory.Get.InitPush(gameObject.name);

        SDKFactory.Get.initTalkingData();
    }
    /// <summary>
    /// 客户端退出
    /// </summary>
    public void Quit() {
        SDKFactory.Get.Quit();
    }

    /// <summary>
    /// 拍照
    /// </summary>
    public void TakePhoto() {
        SDKFactory.Get.TakePhoto();
    }
    /// <summary>
    /// 从相册中选图片
    /// </summary>
    public void OpenAlbum() {
        SDKFactory.Get.OpenAlbum();
    }
    /// <summary>
    /// 拍照
    /// </summary>
    public void TakePhotoFull() {
        SDKFactory.Get.TakePhotoFull();
    }
    /// <summary>
    /// 从相册中选图片
    /// </summary>
    public void OpenAlbumFull() {
        SDKFactory.Get.OpenAlbumFull();
    }

    public void OnTakePhoto(string str) {

        // A null result shows a tip window instead of loading an image.
        if (str == null) {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1201, 2);
            return;
        }

        // str is treated as a file name under persistentDataPath; ReadAllBytes throws if the file
        // is missing.
        string path = Application.persistentDataPath + '/' + str;

        //加载输入的图片
        byte[] data = File.ReadAllBytes(path);
        // LoadImage replaces the 100x100 placeholder size with the decoded image's own dimensions.
        Texture2D SelfImageTexture = new Texture2D(100, 100);
        SelfImageTexture.LoadImage(data);
        SelfImageTexture.Apply();

        Hashtable table = new Hashtable();
        table.Add("tex", SelfImageTexture);
        table.Add("data", data);
        // Listeners find the texture under "tex" and the raw file bytes under "data".
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)SDKEvent.SelectImg, table);

    }

    public void OnSDKError(string str) {
        Logger.err("OnSDKError:" + str);
        Debug.LogError("OnSDKError:" + str);
    }

    public void OnSDKLog(string str) {
    }


    public void OnLocation(string str) {
        playerLoactionInfo = str;
    }

    public void getPushToken(string str) {


        Logger.dbg("getPushToken" + str);
    }

    /// <summary>
    /// 支付宝支付回调
    /// </summary>
    public void AliPayResult(string msg) {
        Debug.LogError(msg);
    }



    /// <summary>
    /// 微信支付回调
    /// </summary>
    public void WxPayResult(string code) {
        // Expects exactly two parts separated by ';', the first an integer; int.Parse throws on
        // non-numeric text.
        string[] strArr = code.split(';');
        if (strArr.Length != 2) {
            Debug.LogError("支付回调错误");
            return;
        }

        int errCode = int.Parse(strArr[0]);

        switch (errCode) {
            case 0:
                break;
            case -1:
                break;
            case -2:
                break;
        }
    }

}
