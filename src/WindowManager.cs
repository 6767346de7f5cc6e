/*
 * A singleton that owns the persistent global UI root. It instantiates the UI prefab, caches one
 * Transform per layer panel under the global canvas, and keeps a registry of window objects keyed
 * by name. Windows are created once in registerWindow and then opened, reopened or closed by name;
 * opening parents a window under the panel its UILayer selects, and openRoot also closes the
 * window it last opened as root on the HUD, Popup or Notice layer. initAllWindows must run first,
 * because it fills the panel fields and the static CanvasScaler that the scale and coordinate
 * helpers read. onUpdate forwards each frame's delta time to the open windows, and static helpers
 * convert between screen, world and centre-origin canvas coordinates using the scaler's
 * width/height match.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using DG.Tweening;

public class WindowManager : SingletonTemplate<WindowManager> {
  #region static fields
  /// <summary>
  /// Read only by LastWindowName, which turns a null value into an empty string.
  /// </summary>
  private BaseWindow lastWindow = null;
  
  /// <summary>
  /// Root windows remembered per layer by openRoot, so the next openRoot on the same layer can
  /// close the previous one first.
  /// </summary>
  private BaseWindow lastRootHUDWind = null;
  private BaseWindow lastRootPopupWind = null;
  private BaseWindow lastRootNoticeWind = null;

  // most top canvas
  public Canvas mGloabCanvas;

  // HUD Canvas
  private Transform mPanelHUD;
  // Fixed title Panel
  private Transform mPanelTitle;
  // WEB Panel
  private Transform mPanelWeb;
  // Popup windows canvas
  private Transform mPanelPopup;
  // Notice box Canvas
  private Transform mPanelNotice;
  // Loading hud Canvas
  private Transform mPanelLoading;
  // Effect Canvas
  private Transform mPanelEffect;
  // Guid Canvas
  private Transform mPanelGuide;
  // Hold Canvas
  private Transform mPanelHold;
  // BG Canvas
  private Transform mPanelBG;
  // HUD Mask Canvas
  private Transform mPanelHUDMask;

  private Dictionary<string, Transform> mBackBtns =
      new Dictionary<string, Transform>();

  // windows stack, for back key
  private List<string> winStack = new List<string>();
  // window map, windows container
  private Map<string, BaseWindow> mWindowMap = new Map<string, BaseWindow>();

  /// <summary>
  /// Filled from the prefab's "Camera" child in initAllWindows; null until then.
  /// </summary>
  public Camera UICamera;
	
  /// <summary>
  /// Taken from the prefab's EventSystem child during initAllWindows.
  /// </summary>
  private EventSystem mEvtSystem;
  private GameObject mJoyStickCanvas;
  /// <summary>
  /// Effect object found under PanelEffect, shown and hidden by showScreenHit and dispearHitEffect.
  /// </summary>
  private GameObject mScreenHit;

  /// <summary>
  /// Root instance of the UI prefab, kept across scene loads; toggleAllUI and windowEvtToggle both
  /// depend on it existing.
  /// </summary>
  private GameObject globalUI;

  /// <summary>
  /// Static so the static coordinate helpers can read the match value; it stays null until
  /// initAllWindows assigns it.
  /// </summary>
  public static CanvasScaler mCanvasScaler {get; private set;}

  /// <summary>
  /// -1 marks "not computed yet"; ScaleFactor fills it on first read, and nothing in this class
  /// resets it afterwards.
  /// </summary>
  private static float mScaleFactor = -1;
  /// <summary>
  /// Defaults used until ScaleFactor overwrites both with the scaler's referenceResolution.
  /// </summary>
  public static float ReferenceScreenWidth = 960f;
  public static float ReferenceScreenHeight = 640f;
  /// <summary>
  /// Reference size divided by screen size per axis, refreshed by calculateScaleFactor; -1 before
  /// the first refresh.
  /// </summary>
  public static float mScaleFactorW = -1f;
  public static float mScaleFactorH = -1f;

  /// <summary>
  /// Found lazily by windowEvtToggle the first time the lookup succeeds.
  /// </summary>
  private Image mEvtMask;
  /// <summary>
  /// Filled only by the two-argument registerWindow and read by GetWindowChineseName.
  /// </summary>
  private Dictionary<string,string> mWinNameToChineseMap = new Dictionary<string, string>();

  // for notice window
  public static bool IsNoticeShown = false;
  #endregion static fields

  #region load file(name)
  public string LastWindowName {
    get {
      if (lastWindow == null)
        return string.Empty;
      return lastWindow.Name;
    }
  }
  #endregion load file(name)

  /// <summary>
  /// Returns the registry object itself, so changes a caller makes are seen by every method here.
  /// </summary>
  public Map<string, BaseWindow> getWindowMap() {
    return mWindowMap;
  }

  /// <summary>
  /// ContainsKey is checked first, so an unknown name returns null without calling Map.get.
  /// </summary>
  public BaseWindow getWindow(string windowName) {
    if (!mWindowMap.ContainsKey(windowName))
      return null;
    return mWindowMap.get(windowName);
  }

  /// <summary>
  /// Maps a layer to its cached panel. PanelBG and PanelBGMask are reachable only through GetHUDBG
  /// and GetHUDMask; an unlisted layer, or any layer before initAllWindows, gives null.
  /// </summary>
  public Transform getPanel(UILayer layer) {
    switch(layer) {
      case UILayer.Effect:
        return mPanelEffect;
      case UILayer.HUD:
        return mPanelHUD;
      case UILayer.Popup:
        return mPanelPopup;
      case UILayer.Notice:
        return mPanelNotice;
      case UILayer.Loading:
        return mPanelLoading;
      case UILayer.Guide:
        return mPanelGuide;
      case UILayer.Hold:
        return mPanelHold;
      case UILayer.FixedTitle:
        return mPanelTitle;
      case UILayer.Web:
        return mPanelWeb;
      default:
        return null;
    }
  }

  /// <summary>
  /// Creates the window object immediately and stores it under name. The same name is written onto
  /// the instance, and close, openRoot and the closeAll variants read it back through win.Name.
  /// </summary>
  public void registerWindow<T>(string name) where T : BaseWindow, new() {
    T ins = new T();
    ins.Name = name;
    mWindowMap.add(name, ins);
  }

  /// <summary>
  /// The display name is stored by indexer, so registering the same window name again overwrites
  /// the earlier entry.
  /// </summary>
  public void registerWindow<T>(string winName, string chineseName) where T : BaseWindow, new() {
    registerWindow<T>(winName);
    mWinNameToChineseMap[winName] = chineseName;
  }

  /// <summary>
  /// Keeps one root window per HUD, Popup and Notice layer. The old root is closed and forgotten
  /// before the new one is looked up. For example, openRoot("A") followed by openRoot("B") closes A
  /// and records B. Passing the current root's own name closes it before the IsOpen check below
  /// runs.
  /// </summary>
  public void openRoot(string name, object winParam = null,
      UILayout layout = UILayout.Center, UILayer layer = UILayer.Popup) {

    // Loading, Guide and every other layer close nothing here and keep no root.
    switch(layer) {
      case UILayer.HUD:
        if (lastRootHUDWind != null) {
          close(lastRootHUDWind.Name);
        }
	lastRootHUDWind = null;
        break;
      case UILayer.Popup:
        if (lastRootPopupWind != null) {
          close(lastRootPopupWind.Name);
        }
        lastRootPopupWind = null;
        break;
      case UILayer.Notice:
        if (lastRootNoticeWind != null) {
          close(lastRootNoticeWind.Name);
        }
        lastRootNoticeWind = null;
        break;
    }

    // When the name is unregistered the error is only logged, and by this point the previous root
    // of the layer has already been closed.
    BaseWindow win = mWindowMap.get(name);
    if (win != null) {
      switch (layer) {
        case UILayer.HUD:
	  // The IsOpen guard means an already open window is not reopened and keeps its old winParam,
	  // but it still becomes the recorded root.
	  if (!win.IsOpen)
            win.onOpen(mPanelHUD, winParam, layout, UILayer.Popup);
          lastRootHUDWind = win;
          break;
        case UILayer.Popup:
	  if (!win.IsOpen)
            win.onOpen(mPanelPopup, winParam, layout, UILayer.Popup);

          lastRootPopupWind = win;
          // mark root top
          break;
        case UILayer.Notice:
	  if (!win.IsOpen)
            win.onOpen(mPanelNotice, winParam, layout, UILayer.Popup);
          lastRootNoticeWind = win;
          break;
        // Loading and Guide skip the IsOpen check and the root bookkeeping and always call onOpen.
        case UILayer.Loading:
          win.onOpen(mPanelLoading, winParam, layout, UILayer.Popup);
          break;
        case UILayer.Guide:
          win.onOpen(mPanelGuide, winParam, layout, UILayer.Popup);
          break;
     }
    } else {
      Logger.err("unregister window, windowName" + name);
    }
  }

  /// <summary>
  /// Opens a registered window under the panel for its layer. A window that is already open is left
  /// as is, so its new winParam is ignored; repeatOpen is the path that reaches the window whatever
  /// its IsOpen state. Layers without a case below, such as Effect or Hold, open nothing and log
  /// nothing.
  /// </summary>
  public void open(string name, object winParam = null,
      UILayout layout = UILayout.Center, UILayer layer = UILayer.Popup) {
    BaseWindow win = mWindowMap.get(name);
    if (win != null) {
      if (!win.IsOpen) {
        switch (layer) {
          case UILayer.HUD:
            win.onOpen(mPanelHUD, winParam, layout, layer);
            break;
          case UILayer.FixedTitle:
            win.onOpen(mPanelTitle, winParam, layout, layer);
            break;
          case UILayer.Web:
            win.onOpen(mPanelWeb, winParam, layout, layer);
            break;
          case UILayer.Popup:

            win.onOpen(mPanelPopup, winParam, layout, layer);
					
            break;
          case UILayer.Notice:
            win.onOpen(mPanelNotice, winParam, layout, layer);
            break;
          case UILayer.Loading:
            win.onOpen(mPanelLoading, winParam, layout, layer);
            break;
          case UILayer.Guide:
            win.onOpen(mPanelGuide, winParam, layout, layer);
            break;
        }
      }
    } else {
      Logger.err("未注册的窗口 :" + name);
    }
  }

  /// <summary>
  /// Unlike open, this has no IsOpen check, so it reaches the window each time it is called; most
  /// layers go through win.repeatOpen, and Web goes through onOpen.
  /// </summary>
  public void repeatOpen(string name, object winParam = null,
      UILayout layout = UILayout.Center, UILayer layer = UILayer.Popup) {
    BaseWindow win = mWindowMap.get(name);
    if (win != null) {
      switch (layer) {
        case UILayer.HUD:
          win.repeatOpen(mPanelHUD, winParam, layout, layer);
          break;
        case UILayer.FixedTitle:
          win.repeatOpen(mPanelTitle, winParam, layout, layer);
          break;
        case UILayer.Web:
          win.onOpen(mPanelWeb, winParam, layout, layer);
          break;
        case UILayer.Popup:
          win.repeatOpen(mPanelPopup, winParam, layout, layer);
          break;
        case UILayer.Notice:
          win.repeatOpen(mPanelNotice, winParam, layout, layer);
          break;
        case UILayer.Loading:
          win.repeatOpen(mPanelLoading, winParam, layout, layer);
          break;
        case UILayer.Guide:
          win.repeatOpen(mPanelGuide, winParam, layout, layer);
          break;
      }
    } else {
      Logger.err("未注册的窗口 :" + name);
    }
  }

  /// <summary>
  /// Does not open the window here. It puts the name and the param in a Hashtable under the keys
  /// "ui" and "param" and passes it to GameManager's loading-scene call for UIScene.
  /// </summary>
  public void openFullScene(string name, object winParam = null) {
    Hashtable prmTable = new Hashtable();
    prmTable.Add("ui", name);
    prmTable.Add("param", winParam);
    GameManager.Singleton.loadSceneWithLoadingParam("UIScene",
        GameManager.GameState.UIScene, prmTable);
  }

  /// <summary>
  /// Counts any direct child of the panel, registered window or not, so an object added through
  /// addToLayer also makes this true. A missing panel, Hold, or an unlisted layer gives false.
  /// </summary>
  public bool hasWindowOnLayer(UILayer layer = UILayer.Popup) {
    switch (layer) {
      case UILayer.Effect:
        if (mPanelEffect == null)
          return false;
        return mPanelEffect.transform.childCount > 0;
      case UILayer.FixedTitle:
        if (mPanelTitle == null)
          return false;
        return mPanelTitle.transform.childCount > 0;
      case UILayer.Web:
        if (mPanelWeb == null)
          return false;
        return mPanelWeb.transform.childCount > 0;
      case UILayer.HUD:
        if (mPanelHUD == null)
          return false;
        return mPanelHUD.transform.childCount > 0;
      case UILayer.Popup:
        if (mPanelPopup == null)
          return false;
        return mPanelPopup.transform.childCount > 0;
      case UILayer.Notice:
        if (mPanelNotice == null)
          return false;
        return mPanelNotice.transform.childCount > 0;
      case UILayer.Loading:
        if (mPanelLoading == null)
          return false;
        return mPanelLoading.transform.childCount > 0;
      case UILayer.Guide:
        if (mPanelGuide == null)
          return false;
        return mPanelGuide.transform.childCount > 0;
      default:
        return false;
    }
  }

  /// <summary>
  /// An unknown name returns false quietly; a name registered with a null window logs an error and
  /// also returns false.
  /// </summary>
  public bool isWindowOpen(string windowName) {
    if (mWindowMap.ContainsKey(windowName)) {
      BaseWindow win = mWindowMap.get(windowName);
      if (win != null)
        return win.IsOpen;
      else {
        Logger.err("WindowMap中存在空的Window：" + windowName);
        return false;
      }
    } else
      return false;
  }

  /// <summary>
  /// Matches by GameObject name, so it finds a window only if the object under the panel carries
  /// exactly the window's name.
  /// </summary>
  private bool isWindowOnLayer(string winName, UILayer layer) {
    switch (layer) {
      case UILayer.Effect:
        if (mPanelEffect == null)
          return false;
        return isWindowOnTransform(winName, mPanelEffect);
      case UILayer.FixedTitle:
        if (mPanelTitle == null)
          return false;
        return isWindowOnTransform(winName, mPanelTitle);
      case UILayer.HUD:
        if (mPanelHUD == null)
          return false;
        return isWindowOnTransform(winName, mPanelHUD);
      case UILayer.Popup:
        if (mPanelPopup == null)
          return false;
        return isWindowOnTransform(winName, mPanelPopup);
      case UILayer.Notice:
        if (mPanelNotice == null)
          return false;
        return isWindowOnTransform(winName, mPanelNotice);
      case UILayer.Loading:
        if (mPanelLoading == null)
          return false;
        return isWindowOnTransform(winName, mPanelLoading);
      case UILayer.Guide:
        if (mPanelGuide == null)
          return false;
        return isWindowOnTransform(winName, mPanelGuide);
      default:
        return false;
    }
  }

  /// <summary>
  /// SetParent with worldPositionStays false keeps the object's local layout values, and moving it
  /// to the last sibling index draws it above the panel's earlier children. Hold and unlisted
  /// layers leave the object untouched.
  /// </summary>
  public void addToLayer(GameObject obj, UILayer layer = UILayer.HUD) {
    switch (layer) {
      case UILayer.HUD:
        obj.transform.SetParent(mPanelHUD, false);
        obj.transform.SetSiblingIndex(mPanelHUD.childCount - 1);
        break;
      case UILayer.FixedTitle:
        obj.transform.SetParent(mPanelTitle, false);
        obj.transform.SetSiblingIndex(mPanelTitle.childCount - 1);
        break;
      case UILayer.Web:
        obj.transform.SetParent(mPanelWeb, false);
        obj.transform.SetSiblingIndex(mPanelWeb.childCount - 1);
        break;
      case UILayer.Effect:
        obj.transform.SetParent(mPanelEffect, false);
        obj.transform.SetSiblingIndex(mPanelEffect.childCount - 1);
        break;
      case UILayer.Loading:
        obj.transform.SetParent(mPanelLoading, false);
        obj.transform.SetSiblingIndex(mPanelLoading.childCount - 1);
        break;
      case UILayer.Notice:
        obj.transform.SetParent(mPanelNotice, false);
        obj.transform.SetSiblingIndex(mPanelNotice.childCount - 1);
        break;
      case UILayer.Popup:
        obj.transform.SetParent(mPanelPopup, false);
        obj.transform.SetSiblingIndex(mPanelPopup.childCount - 1);
        break;
      case UILayer.Guide:
        obj.transform.SetParent(mPanelGuide, false);
        obj.transform.SetSiblingIndex(mPanelGuide.childCount - 1);
        break;
    }
  }

  /// <summary>
  /// Scans direct children only and stops at the first exact, case-sensitive name match; a null
  /// name or transform gives false.
  /// </summary>
  private bool isWindowOnTransform(string winName, Transform ts) {
    if (winName == null || ts == null)
      return false;

    int count = ts.childCount;
    Transform child;
    for (int i = 0; i < count; ++i) {
      child = ts.GetChild(i);
      if (child.gameObject.name.Equals(winName))
        return true;
    }

    return false;
  }

  /// <summary>
  /// Passes back whatever closeLastWindow returns.
  /// </summary>
  public bool isShouldExit() {
    return closeLastWindow();
  }

  public bool closeLastWindow() {
    return false;
  }

  /// <summary>
  /// onClose is called only for an open window, so a second close on the same name does nothing; an
  /// unregistered name is logged.
  /// </summary>
  public void close(string name) {
    BaseWindow win = mWindowMap.get(name);
    if (win != null) {
      if (win.IsOpen) {
        win.onClose();
      }
    } else {
      Logger.err("UnRegister window : " + name);
    }
  }

  public void closeAll() {
    BaseWindow win  = null;
    foreach (KeyValuePair<string, BaseWindow> pair in mWindowMap.Container) {
      win = pair.Value;
      if (win != null && win.IsOpen) {
        win.onClose();
      }
    }
  }

  /// <summary>
  /// The main screen is always kept, and so is every name listed in windows; for example
  /// closeAllBut("X") leaves only the main screen and X open. Names are compared exactly.
  /// </summary>
  public void closeAllBut(params string[] windows) {
    BaseWindow win  = null;
    foreach (KeyValuePair<string, BaseWindow> pair in mWindowMap.Container) {
      win = pair.Value;

      // don't close WindowMainScreen
      if (win.Name == WinNames.WindowMainScrene)
        continue;

      if (win != null && win.IsOpen) {
        bool found = false;
        foreach (string bwName in windows) {
          if (win.Name == bwName) {
            found = true;
            break;
          }
        }
        if (!found)
          win.onClose();
      }
    }
  }

  /// <summary>
  /// Same loop as closeAllBut without an exception list: every open window except the main screen
  /// gets onClose.
  /// </summary>
  public void closeAllButMain() {
    BaseWindow win = null;
    foreach (KeyValuePair<string, BaseWindow> pair in mWindowMap.Container) {
      win = pair.Value;

      // don't close WindowMainScreen
      if (win.Name == WinNames.WindowMainScrene)
        continue;

      if (win != null && win.IsOpen) {
        win.onClose();
      }
    }
  }

  /// <summary>
  /// Walks from ts up through its parents and stops at the first inactive object, so the result is
  /// true only if ts and all its ancestors are activeSelf; a null transform gives false.
  /// </summary>
  private bool isActiveOfTransform(Transform ts) {
    bool isActive = true;
    if (ts == null)
      return false;
    
    do {
      isActive = ts.gameObject.activeSelf;
      ts = ts.parent;
    } while(isActive && ts != null);
    return isActive;
  }
  
  /// <summary>
  /// Before initAllWindows has created globalUI this does nothing.
  /// </summary>
  public void toggleAllUI(bool value) {
    if (globalUI != null) {
      globalUI.SetActive(value);
    }
  }

  /// <summary>
  /// The mGloabCanvas check makes a second call return at once, so windows are not registered
  /// twice. Steps run in order: the prefab is created and kept, then children are looked up, then
  /// the scale values are set, and windows are registered last. Each Find assumes the prefab's
  /// child layout, and a missing child used here ends in a NullReferenceException.
  /// </summary>
  public void initAllWindows() {
    if (mGloabCanvas != null) {
      return ;
    }

    globalUI = Res.Singleton.InstanceWindow("globalui");

    // rename go
    globalUI.name = "_Global_UI_Root";

    // stay gameobject when switch scene
    UnityEngine.Object.DontDestroyOnLoad(globalUI);

    globalUI.SetActive(true);

    mEvtSystem = globalUI.transform.Find("EventSystem").GetComponent<EventSystem>();
    mGloabCanvas = globalUI.transform.FindChild("GlobalCanvas").GetComponent<Canvas>();
    mCanvasScaler = globalUI.transform.FindChild("GlobalCanvas").GetComponent<CanvasScaler>();
    UICamera = globalUI.transform.FindChild("Camera").GetComponent<Camera>();

    mPanelHUD = mGloabCanvas.transform.FindChild("PanelHUD");
    mPanelPopup = mGloabCanvas.transform.FindChild("PanelPopup");
    mPanelNotice = mGloabCanvas.transform.FindChild("PanelNotice");
    mPanelLoading = mGloabCanvas.transform.FindChild("PanelLoading");
    mPanelEffect = mGloabCanvas.transform.FindChild("PanelEffect");
    mPanelGuide = mGloabCanvas.transform.FindChild("PanelGuide");
    mPanelHold = mGloabCanvas.transform.FindChild("PanelHold");
    mPanelBG = mGloabCanvas.transform.FindChild("PanelBG");
    // The background and mask panels start hidden; callers reach them through GetHUDBG and
    // GetHUDMask.
    mPanelBG.gameObject.SetActive(false);
    mPanelHUDMask = mGloabCanvas.transform.FindChild("PanelBGMask");
    mPanelHUDMask.gameObject.SetActive(false);
    mPanelTitle = mGloabCanvas.transform.FindChild("PanelTitle");
    mPanelWeb = mGloabCanvas.transform.FindChild("PanelWeb");

    mScreenHit = mPanelEffect.transform.FindChild("UI_YinJi").gameObject;

    // At this point the reference size still holds the field defaults, unless ScaleFactor has
    // already copied in the scaler's referenceResolution.
    calculateScaleFactor();

    // Must come after mCanvasScaler is assigned above, since SetCanvasScaler writes into it.
    SetCanvasScaler(true);

    // Register Window
    registerWindow();
  }

  /// <summary>
  /// Picks the scaler's match from the screen aspect. In auto mode, 1920x1080 (1.78) matches height
  /// (1), 1024x768 (1.33) matches width (0), and 1440x1000 (1.44) falls between the thresholds and
  /// uses 0.5. In manual mode only aspects above 1.8 match height, so 2340x1080 (2.17) gives 1 and
  /// 1920x1080 gives 0.
  /// </summary>
  public void SetCanvasScaler(bool isAuto = true) {

    float referAspect = (float) Screen.width / (float)Screen.height;
    if (isAuto) {
      if (referAspect > 1.5) {
        mCanvasScaler.matchWidthOrHeight = 1f;
      } else if (referAspect < 1.4) {
        mCanvasScaler.matchWidthOrHeight = 0.0f;
      } else {
        mCanvasScaler.matchWidthOrHeight = 0.5f;
	    }
    } else {
      if (referAspect > (9f/5)) {
        mCanvasScaler.matchWidthOrHeight = 1f;
      } else {
        mCanvasScaler.matchWidthOrHeight = 0.0f;
      }
    }
  }

  /// <summary>
  /// Called once from initAllWindows. Every window object is created here up front, so open, close
  /// and the other name-based calls only work for names listed in this method.
  /// </summary>
  private void registerWindow() {
    registerWindow<WindowMainScreen>(WinNames.WindowMainScrene);
    registerWindow<WindowLoginScreen>(WinNames.WindowLogin);
    registerWindow<WindowRegisterGame>(WinNames.WindowRegisterGame);
    registerWindow<WindowIDLoginGame>(WinNames.WindowIDLoginGame);
    registerWindow<WindowChangePassword>(WinNames.WindowChangePassword);
    registerWindow<WindowRmbStore>(WinNames.WindowRmbStore);
    registerWindow<WindowServerList>(WinNames.WindowServerList);
    registerWindow<WindowAllServiceList>(WinNames.WindowAllServiceList);
    registerWindow<WindowMyServiceList>(WinNames.WindowMyServiceList);
    registerWindow<WindowBattling>(WinNames.WindowBattling);
    registerWindow<WindowCreateCharacter>(WinNames.WindowCreateCharacter);
    registerWindow<WindowReadyScreen>(WinNames.WindowReadyScreen);
    registerWindow<WindowLoading>(WinNames.WindowLoading);
    registerWindow<WindowPlayerMoneyData>(WinNames.WindowPlayerMoneyData);
    registerWindow<WindowBackpack>(WinNames.WindowBackpack, BeanFactory.getLanguageContent(961));
    registerWindow<WindowChildItemExplain>(WinNames.WindowChildItemExplain);
    registerWindow<WindowItemSell>(WinNames.WindowItemSell);

    registerWindow<WindowExchangeStore>(WinNames.WindowExchangeStore);
    registerWindow<WindowMainChat>(WinNames.WindowMainChat);
    registerWindow<WindowChatMessageNew>(WinNames.WindowChatMessageNew);
    registerWindow<WindowChatBiaoqing>(WinNames.WindowChatBiaoqing);

	registerWindow<WindowChatHeadPop>(WinNames.WindowChatHeadPop);

    // mall window
    registerWindow<WindowBuyHeroOnMall>(WinNames.WindowBuyHeroOnMall);
    registerWindow<WindowBuyItemOnMall>(WinNames.WindowBuyItemOnMall);
    registerWindow<WindowMallStore>(WinNames.WindowMallStore,BeanFactory.getLanguageContent(962));

    // friends
    registerWindow<WindowFriendMain>(WinNames.WindowFriendMain,BeanFactory.getLanguageContent(963));
    registerWindow<WindowFightInvite>(WinNames.WindowFightInvite);
    registerWindow<WindowFriendReqAddList>(WinNames.WindowFriendReqAddList);
    registerWindow<WindowFriendInvite>(WinNames.WindowFriendInvite);
    registerWindow<WindowShareUI>(WinNames.WindowShareUI);

    registerWindow<WindowPersonalInfo>(WinNames.WindowPersonalInfo, BeanFactory.getLanguageContent(964));

    registerWindow<WindowPlayerInfo>(WinNames.WindowPlayerInfo,BeanFactory.getLanguageContent(964));
    registerWindow<WindowRecordingVoice>(WinNames.WindowRecordingVoice);
    registerWindow<WindowPlayerSpace>(WinNames.WindowPlayerSpace, BeanFactory.getLanguageContent(965));
    registerWindow<WindowFightRecorded>(WinNames.WindowFightRecorded, BeanFactory.getLanguageContent(966));
    registerWindow<WindowOftenHero>(WinNames.WindowOftenHero,BeanFactory.getLanguageContent(967));
    registerWindow<WindowChangeHead>(WinNames.WindowChangeHead);
    registerWindow<WindowSystemSetting>(WinNames.WindowSystemSetting);
    registerWindow<WindowCDKey>(WinNames.WindowCDKey);
    registerWindow<WindowTipNotifier>(WinNames.WindowTipNotifier);
    registerWindow<WindowPopup>(WinNames.WindowPopup);
    registerWindow<WindowRollNotifier>(WinNames.WindowRollNotifier);
    registerWindow<WindowUpTips>(WinNames.WindowUpTips);
    registerWindow<WindowSkillItemExplain>(WinNames.WindowSkillItemExplain);
    registerWindow<WindowMoneyItemExplain>(WinNames.WindowMoneyItemExplain);
    registerWindow<WindowHelpExplain>(WinNames.WindowHelpExplain);
    registerWindow<WindowWait>(WinNames.WindowWait);
    registerWindow<WindowGetItemListShow>(WinNames.WindowGetItemListShow);
    registerWindow<WindowInputAction>(WinNames.WindowInputAction);
    registerWindow<WindowGetHeroSkinShow>(WinNames.WindowGetHeroSkinShow);
    registerWindow<WindowPlayEnd>(WinNames.WindowPlayEnd);
    registerWindow<WindowDeathPrompts>(WinNames.WindowDeathPrompts);
    registerWindow<WindowJiesuan>(WinNames.WindowJiesuan);
    registerWindow<WindowJiesuanDetail>(WinNames.WindowJiesuanDetail);
    registerWindow<WindowJiesuanOutline>(WinNames.WindowJiesuanOutline);
    registerWindow<WindowHeroAttribute>(WinNames.WindowHeroAttribute,BeanFactory.getLanguageContent(968));
    registerWindow<WindowBattleLoading>(WinNames.WindowBattleLoading);

    // 战队系統
    registerWindow<WindowTeamFight>(WinNames.WindowTeamFight);
    registerWindow<WindowModelSelect>(WinNames.WindowModelSelect);
    registerWindow<WindowModelSelectRobot>(WinNames.WindowModelSelectRobot);

    // mail system
    registerWindow<WindowMailSystem>(WinNames.WindowMailSystem);
    registerWindow<WindowSingleMailInfo>(WinNames.WindowSingleMailInfo);

    // rune
    registerWindow<WindowRuneSys>(WinNames.WindowRuneSys, BeanFactory.getLanguageContent(969));
    registerWindow<WindowRuneBag>(WinNames.WindowRuneBag, BeanFactory.getLanguageContent(970));
    registerWindow<WindowRuneBuyAndSell>(WinNames.WindowRuneBuyAndSell);
    registerWindow<WindowSellRune>(WinNames.WindowSellRune);

    // pve
    registerWindow<WindowPVE>(WinNames.WindowPVE, BeanFactory.getLanguageContent(971));
    registerWindow<WindowPVEChallenge>(WinNames.WindowPVEChallenge);

    // task ui
    registerWindow<WindowTaskSystem>(WinNames.WindowTaskSystem, BeanFactory.getLanguageContent(972));
    registerWindow<WindowActivityTask>(WinNames.WindowActivityTask);
    registerWindow<WindowDailyTask>(WinNames.WindowDailyTask);
    registerWindow<WindowGrowupTask>(WinNames.WindowGrowupTask);
    registerWindow<WindowNewUserSignin>(WinNames.WindowNewUserSignin);
    registerWindow<WindowSigninToday>(WinNames.WindowSigninToday);
    registerWindow<WindowVipCard>(WinNames.WindowVipCard);

    registerWindow<WindowPopoLevelup>(WinNames.WindowPopoLevelup, BeanFactory.getLanguageContent(973));
    registerWindow<WindowTimeBox>(WinNames.WindowTimeBox, BeanFactory.getLanguageContent(974));

    // create base UI
    registerWindow<WindowBuildMood>(WinNames.WindowBuildMood);

    // debug
    registerWindow<WindowDebug>(WinNames.WindowDebug);

    // store recharge
    registerWindow<WindowGoldStore>(WinNames.WindowGoldStore);

    // find friend ui
    registerWindow<WindowFindFriend>(WinNames.WindowFindFriend);

    // box reward
    registerWindow<WindowBoxReward>(WinNames.WindowBoxReward);

    //加载界面
    registerWindow<WindowLoading_login>(WinNames.WindowLoading_login);
    registerWindow<WindowLoading_battle>(WinNames.WindowLoading_battle);

    // joystick
    registerWindow<WindowJoystick>(WinNames.WindowJoystick);
    registerWindow<WindowJoystickDynamic>(WinNames.WindowJoystickDynamic);

    // levelUp
    registerWindow<WindowPlayerLevelUp>(WinNames.WindowPlayerLevelUp);

    registerWindow<WindowGuide>(WinNames.WindowGuide);

    registerWindow<WindowIsNeedGuide>(WinNames.WindowIsNeedGuide);

    //activity
    registerWindow<WindowActivity>(WinNames.WindowActivity);

	// Paying in building
	registerWindow<WindowBuildPay>(WinNames.WindowBuildPay);

	// game notify
    registerWindow<WindowGameNotify>(WinNames.WindowGameNotify);
	
	// 添加排行榜
	registerWindow<WindowRankingList>(WinNames.WindowRankingList, BeanFactory.getLanguageContent(1219));
  }

  /// <summary>
  /// Computes the scale once and caches it: the larger of the two screen-to-reference ratios. With
  /// a 960x640 reference on 1920x1080, the ratios are 2 and 1.6875, so the result is 2. The first
  /// read needs mCanvasScaler set, and it also overwrites the static reference size.
  /// </summary>
  public static float ScaleFactor {
    get {
      if (mScaleFactor != -1) {
        return mScaleFactor;
      }

      WindowManager.ReferenceScreenWidth = mCanvasScaler.referenceResolution.x;
      WindowManager.ReferenceScreenHeight = mCanvasScaler.referenceResolution.y;

      float wRaito = (float)Screen.width / WindowManager.ReferenceScreenWidth;
      float hRaito = (float)Screen.height / WindowManager.ReferenceScreenHeight;
      mScaleFactor = Mathf.Max(wRaito, hRaito);

      return mScaleFactor;
    }
  }

  /// <summary>
  /// Stores the inverse ratios used by the coordinate helpers; with a 960 reference width on a
  /// 1920-wide screen, mScaleFactorW is 0.5.
  /// </summary>
  private static void calculateScaleFactor() {
    mScaleFactorW = WindowManager.ReferenceScreenWidth / Screen.width;
    mScaleFactorH = WindowManager.ReferenceScreenHeight / Screen.height;
  }

  /// <summary>
  /// Multiplies the current anchoredPosition, so calling this twice on the same RectTransform
  /// scales it twice.
  /// </summary>
  public void FixPosition(RectTransform rt) {
    rt.anchoredPosition *= ScaleFactor;
  }

  /// <summary>
  /// Returns a point relative to the screen centre and scaled into canvas units, not raw pixels.
  /// The factor blends the per-axis ratios by matchWidthOrHeight m: (1-m)*W + m*H. With a 960x640
  /// reference on 1920x1080 and m=1, the factor is 640/1080≈0.593, so the screen corner (1920,1080)
  /// becomes about (569,320). With no camera it returns zero, and without a scaler it returns raw
  /// pixels.
  /// </summary>
  public static Vector2 worldToScreenPoint(Vector3 wPos, Camera camera = null)
  {
    if (camera == null) {
      camera = Camera.main;
    }

    if (camera == null) {
      return Vector2.zero;
    }

    calculateScaleFactor();

    Vector2 pos = (Vector2) camera.WorldToScreenPoint(wPos);

    if (mCanvasScaler == null) {
      return pos;
    }

    pos.x = (pos.x - Screen.width * 0.5f) *
        ((1 - mCanvasScaler.matchWidthOrHeight) * mScaleFactorW + mCanvasScaler.matchWidthOrHeight * mScaleFactorH);
    pos.y = (pos.y - Screen.height * 0.5f) * 
        ((1 - mCanvasScaler.matchWidthOrHeight) * mScaleFactorW + mCanvasScaler.matchWidthOrHeight * mScaleFactorH) ;
    
    return pos;
  }

  /// <summary>
  /// Returns plain screen pixels with a bottom-left origin; the calculateScaleFactor call only
  /// refreshes the static ratios for other helpers.
  /// </summary>
  public static Vector2 uiToScreenPoint(Vector3 wPos, Camera camera = null) {
    if (camera == null) {
      camera = Camera.main;
    }

    if (camera == null) {
      return Vector2.zero;
    }

    calculateScaleFactor();

    return (Vector2) camera.WorldToScreenPoint(wPos);
  }

  /// <summary>
  /// Same centre-origin conversion as worldToScreenPoint, applied to a screen point. There is no
  /// scaler null check here, so it needs initAllWindows to have run; z is dropped by the Vector2
  /// return.
  /// </summary>
  public static Vector2 screenToUIPoint(Vector3 pos) {
    calculateScaleFactor();
    pos.x = (pos.x - Screen.width * 0.5f) *
        ((1 - mCanvasScaler.matchWidthOrHeight) * mScaleFactorW + mCanvasScaler.matchWidthOrHeight * mScaleFactorH) ;
    pos.y = (pos.y - Screen.height * 0.5f) *
        ((1 - mCanvasScaler.matchWidthOrHeight) * mScaleFactorW + mCanvasScaler.matchWidthOrHeight * mScaleFactorH) ;
    return pos;
  }

  // enable/disable window event mask
  public void windowEvtToggle(bool flag) {
    // The flag is inverted: true disables the mask Image so it stops catching raycasts. If the
    // mask is not found yet, nothing changes and the lookup is tried again on the next call.
    if (mEvtMask == null) {
      Transform maskTrans = globalUI.transform.FindChild("GlobalCanvas/PanelEvtMask");
      if (maskTrans) {
        mEvtMask = maskTrans.GetComponent<Image>();
        mEvtMask.enabled = !flag;
      }
    } else {
      mEvtMask.enabled = !flag;
    };
  }

  /// <summary>
  /// Hides through a CanvasGroup rather than SetActive, so the canvas objects stay active while
  /// they are invisible and ignore input.
  /// </summary>
  public void SetGlobalUIActive(bool flag) {
    CanvasGroup canGroup = mGloabCanvas.gameObject.getOrAddComponent<CanvasGroup>();
    canGroup.alpha = flag ? 1 : 0;
    canGroup.interactable = flag;
    canGroup.blocksRaycasts = flag;
  }
	
  /// <summary>
  /// Shows the hit effect at a screen point for one second. If it is already visible, the pending
  /// hide is cancelled and the object is switched off and on again, so its OnEnable runs again at
  /// the new spot. The new delayed-call id replaces the old one so that a later tap can cancel it.
  /// </summary>
  public void showScreenHit(Vector2 vector2) {
    if (mScreenHit != null) {
      if (mScreenHit.activeSelf) {
        // stop dispear effect
        CoroutineManager.Singleton.stopCoroutine(delayCallId);

        mScreenHit.SetActive(false);
      }

      mScreenHit.transform.localPosition = screenToUIPoint(vector2);

      mScreenHit.SetActive(true);

      // dispear method
      delayCallId = CoroutineManager.Singleton.delayedCall(1.0f, dispearHitEffect);

    } else {
      Logger.dbg("屏幕点击特效不存在！");
    }
  }

  /// <summary>
  /// The active check again covers the case where the effect was hidden by other means before the
  /// delay ran out.
  /// </summary>
  private void dispearHitEffect() {
    if (mScreenHit != null && mScreenHit.activeSelf) {
      mScreenHit.SetActive(false);
    }
  }

  /// <summary>
  /// Only open windows are ticked; closed ones receive no updates.
  /// </summary>
  public void onUpdate(float deltaTime) {
    foreach (BaseWindow win in mWindowMap.Container.Values) {
      if (win.IsOpen) {
        win.onUpdate(deltaTime);
      }
    }
  }

  /// <summary>
  /// Windows registered without a display name return an empty string.
  /// </summary>
  public string GetWindowChineseName(string winName) {
    if (!mWinNameToChineseMap.ContainsKey(winName))
      return string.Empty;
    return mWinNameToChineseMap[winName];
  }

  public Transform GetHUDMask() {
    return mPanelHUDMask;
  }

  public Transform GetHUDBG() {
    return mPanelBG;
  }

  /// <summary>
  /// Id of the pending hide call from showScreenHit; it is read only when the effect is active,
  /// which happens only after an id has been stored.
  /// </summary>
  long delayCallId;
} // end of class
