/*
 * Shows a wait window while registered requests await their replies. StartUp with a registered
 * request ID records the time and enables Update. After 0.5 seconds without a registered reply,
 * Update opens the wait window and restarts the timer; after 20 more seconds it shows a popup and
 * closes the window. End with a registered reply ID closes the window, or, before the window has
 * opened, just disables Update. Init must run before any registration or StartUp.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class WaitData : SingletonBehaviour<WaitData> {

    private Dictionary<int, int> reqMap;
    private Dictionary<int, int> resMap;
    private const float delayTime = 0.5f;
    private const float duration = 20f;
    private float tempTime;
    private bool startUpWait;

    public override void Awake()
    {
        // Update stays off until StartUp enables it.
        enabled = false;
    }

    public void Init()
    {
        reqMap = new Dictionary<int, int>();
        resMap = new Dictionary<int, int>();
    }

    public void AddStartUpWait(int reqId)
    {
        // The stored value is never read; only the key's presence counts, so adding an ID twice
        // has no extra effect.
        reqMap[reqId] = 0;
    }

    public void AddEndWait(int resId)
    {
        resMap[resId] = 0;
    }

    public void StartUp(int sendId)
    {
        if (!reqMap.ContainsKey(sendId))
        {
            return;
        }

        tempTime = Time.time;
        enabled = true;
    }

    /// <summary>
    /// 收包接口
    /// </summary>
    /// <param name="receiveId"></param>
    public void End(int receiveId)
    {
        if (!resMap.ContainsKey(receiveId))
        {
            return;
        }

        if (startUpWait)
        {
            CloseWait();
        }
        else if (enabled)
        {
            enabled = false;
        }
    }

    public override void Update()
    {
        if (startUpWait && Time.time - tempTime > duration) //超时
        {
            // Both popup callbacks reload UIScene in the Login game state.
            SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow(959, () =>
            {
                SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Login);
            }, () =>
            {
                SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Login);
            }, 946, 947, 948);
            CloseWait();
        }
        else if (!startUpWait && Time.time - tempTime > delayTime)
        {
            OpenWait();
        }
    }

    public void CloseWait()
    {
        enabled = false;
        startUpWait = false;
        if (SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowWait))
        {
            SingletonTemplate<WindowManager>.Singleton.close(WinNames.WindowWait);
        }
    }

    public void OpenWait()
    {
        startUpWait = true;
        tempTime = Time.time;
        SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowWait, null, UILayout.Center, UILayer.Popup);
    }
}
