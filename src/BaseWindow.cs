using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A registered window. onOpen loads its prefab (Res.InstanceWindow, named after the window's class
/// unless a prefab path is given) under the panel WindowManager passes, then runs cacheComponents,
/// addListeners and onShow; onClose undoes them in reverse order and destroys the view.
/// Special child windows are other registered windows opened inside this one's view.
/// </summary>
public class BaseWindow : UIInterfaceHolder
{
    public string Name { get; set; }
    public bool IsOpen { get; private set; }

    protected string mPrefabPath;
    protected object mWinParam;
    protected GameObject mWinPrefab;
    protected Transform mParentTrans;
    protected UILayout mLayout;
    protected UILayer mLayer;

    List<BaseWindow> mChildWindows = new List<BaseWindow>();
    List<Action> mUnbinds = new List<Action>();
    List<long> mCoroutines = new List<long>();

    public BaseWindow() { }

    public BaseWindow(string name, string prefabPath)
    {
        Name = name;
        mPrefabPath = prefabPath;
    }

    public virtual void onOpen(Transform parent, object winParam, UILayout layout, UILayer layer)
    {
        mWinParam = winParam;
        mParentTrans = parent;
        mLayout = layout;
        mLayer = layer;
        if (mWinPrefab == null)
        {
            mWinPrefab = SingletonTemplate<Res>.Singleton.InstanceWindow(string.IsNullOrEmpty(mPrefabPath) ? GetType().Name : mPrefabPath);
            if (mWinPrefab == null)
                return;
            mWinPrefab.name = Name;
        }
        if (parent != null)
            mWinPrefab.transform.SetParent(parent, false);
        mWinPrefab.transform.SetAsLastSibling();
        mWinPrefab.SetActive(true);
        mInterface = mWinPrefab.GetComponent<UIInterface>();
        IsOpen = true;
        cacheComponents();
        addListeners();
        onShow();
    }

    /// <summary>
    /// Opens a closed window; an open one takes the new parameter, comes to the front and shows again.
    /// </summary>
    public virtual void repeatOpen(Transform parent, object winParam, UILayout layout, UILayer layer)
    {
        if (!IsOpen)
        {
            onOpen(parent, winParam, layout, layer);
            return;
        }
        mWinParam = winParam;
        mWinPrefab.transform.SetAsLastSibling();
        mWinPrefab.SetActive(true);
        onShow();
    }

    public virtual void onClose()
    {
        if (!IsOpen)
            return;
        closeSpecialChildWindow();
        removeListeners();
        foreach (Action unbind in mUnbinds)
            unbind();
        mUnbinds.Clear();
        foreach (long id in mCoroutines)
            CoroutineManager.Singleton.stopCoroutine(id);
        mCoroutines.Clear();
        clearComponents();
        IsOpen = false;
        if (mWinPrefab != null)
            UnityEngine.Object.Destroy(mWinPrefab);
        mWinPrefab = null;
        mInterface = null;
        mWinParam = null;
    }

    public virtual void onUpdate(float deltaTime) { }

    protected virtual void cacheComponents() { }
    protected virtual void clearComponents() { }
    protected virtual void addListeners() { }
    protected virtual void removeListeners() { }
    protected virtual void onShow() { }

    /// <summary>
    /// Listens to the property until the window closes; with callNow the callback first gets the
    /// current value. Left out, it gets a value that is set (a tab index) but not an unset message,
    /// which handlers bound in addListeners dereference. Binding the same callback
    /// again replaces the old binding.
    /// </summary>
    public void bindProperty<T>(XProperty<T> property, Action<T> callback, bool? callNow = null)
    {
        property.removeListener(callback);
        property.addListener(callback);
        mUnbinds.Add(delegate { property.removeListener(callback); });
        if (callNow == true || (callNow == null && property.isSet() && property.getProperty() != null))
            callback(property.getProperty());
    }

    public long startCoroutine(IEnumerator routine)
    {
        long id = CoroutineManager.Singleton.startCoroutine(routine);
        mCoroutines.Add(id);
        return id;
    }

    public void stopCoroutine(long id)
    {
        CoroutineManager.Singleton.stopCoroutine(id);
        mCoroutines.Remove(id);
    }

    /// <summary>
    /// Calls back once after the given seconds, unless the window closes first.
    /// </summary>
    public long delayCall(float seconds, Action callback)
    {
        long id = CoroutineManager.Singleton.delayedCall(seconds, callback);
        mCoroutines.Add(id);
        return id;
    }

    public void cancelDelayCall(long id)
    {
        stopCoroutine(id);
    }

    public void playUIAudio(int voiceId)
    {
        SingletonBehaviour<AudioManager>.Singleton.playVoice(voiceId, false, Vector3.zero);
    }

    /// <summary>
    /// Opens a registered window inside this one's view; it closes with this window.
    /// </summary>
    public void openSpecialChildWindow(string name, object param = null)
    {
        BaseWindow win = SingletonTemplate<WindowManager>.Singleton.getWindow(name);
        if (win == null)
        {
            Logger.err("unregistered child window: " + name);
            return;
        }
        if (!mChildWindows.Contains(win))
            mChildWindows.Add(win);
        win.repeatOpen(mWinPrefab.transform, param, mLayout, mLayer);
    }

    public void closeSpecialChildWindow()
    {
        foreach (BaseWindow win in mChildWindows.ToArray())
            win.onClose();
        mChildWindows.Clear();
    }

    public void hideSpecialChildWindow(string name)
    {
        foreach (BaseWindow win in mChildWindows)
        {
            if (win.Name == name)
                hideView(win);
        }
    }

    public void hideSpecialChildWindowsBut(params string[] names)
    {
        foreach (BaseWindow win in mChildWindows)
        {
            if (Array.IndexOf(names, win.Name) < 0)
                hideView(win);
        }
    }

    static void hideView(BaseWindow win)
    {
        BaseUIChildWindow child = win as BaseUIChildWindow;
        if (child != null && win.mWinPrefab != null)
            child.onDesappear();
        else if (win.mWinPrefab != null)
            win.mWinPrefab.SetActive(false);
    }

    /// <summary>
    /// Shows the money bar (WindowPlayerMoneyData) in this window, with the given currencies
    /// (gold, diamond, rmb when none) and this window's display name.
    /// </summary>
    public void openPlayerPropertyWindow(MoneyType[] types = null)
    {
        openSpecialChildWindow(WinNames.WindowPlayerMoneyData);
        TitleUIData data = new TitleUIData();
        data.moneyTypes = types != null ? types : new MoneyType[] { MoneyType.gold, MoneyType.diamond, MoneyType.rmb };
        data.curGameState = SingletonBehaviour<GameManager>.Singleton.CurrentState;
        data.uiName = SingletonTemplate<WindowManager>.Singleton.GetWindowChineseName(Name);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(EventType.Set_MoneyInfo, data);
    }
}
