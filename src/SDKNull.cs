/*
 * The ISdk that SDKFactory returns in the editor and on non-Android builds. Most methods do
 * nothing. Quit still exits through Application.Quit, push reports itself stopped, and both
 * payment apps report not installed.
 */
using UnityEngine;

public class SDKNull : ISdk {
    public SDKNull() {

    }

    public void AddLocalNotification(int builderId, string content, string title, int nId, int broadcastTime, string extrasStr) {
        
    }

    public void ClearLocalNotifications() {
        
    }

    public void InitPush(string gameobject) {
    }

    public bool IsPushStopped() {
        return true;
    }

    public void OpenAlbum() {
    }

    public void OpenAlbumFull() {
        
    }

    public void RemoveLocalNotification(int nid) {
        
    }

    public void ResumePush() {
        
    }

    public void StartLocation() {
    }

    public void StopPush() {
    }

    public void TakePhoto() {
        
    }

    public void TakePhotoFull() {
        
    }

    public void initTalkingData() {
    }

    /// <summary>
    /// Application.Quit has no effect while running in the editor.
    /// </summary>
    public void Quit() {
        Application.Quit();
    }

    public void Alipay(string price, string orderid, string coinName, string coinId) {

    }

    public void WxPay(string orderId) {

    }

    public bool IsWXInstalled() {
        return false;
    }

    public bool IsAlipayInstalled() {
        return false;
    }
}
