/*
 * Runs the main lobby screen: it caches its buttons and red-dot tip objects, wires each button to
 * a feature window or scene, and keeps each tip in step with the service that owns its state.
 * addListeners subscribes tip setters and the chat component to global dispatcher events, and
 * removeListeners drops the same pairs. onShow sets up chat, sets every tip once from current
 * service state, then either opens today's pop windows or the guide prompt. FunctionSwich decides,
 * for each feature, whether its button is hidden, shown with a "not available" tip, or bound to
 * its real handler. It runs on show and again on each ED.FunctionStatueUpdata event.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;

public class WindowMainScreen : BaseUIWindow
{ 
    private Button btn_bag;
    private Button btn_match;
    private Button btn_Mail;
    private Button btn_startGame;
    private Button btn_Store;
    private Button btn_Friend;
    private Button btn_Corps;
    private Button btn_Box;
    private Button btn_Activity;
    private Button btn_Gift;
    /// <summary>
    /// Tip objects are child "imeg...Tip" objects under their buttons; the set...Point methods
    /// switch them on and off with SetActive.
    /// </summary>
    private GameObject objFriendTip;
    private GameObject objMailTip;
    private GameObject objSign;
    private GameObject objTask;
    private GameObject objVipcard;
    private GameObject objBoxTip;
    private GameObject objBagTip;

    /// <summary>
    /// Created in cacheComponents and used by addListeners and removeListeners, so it must exist
    /// before listeners are added.
    /// </summary>
    private UIChatCompent UIChat = null;

    protected override void cacheComponents()
    {
        base.cacheComponents();

        // Each button is looked up by its child name in the window; FunctionSwich and addListeners
        // dereference these, so every name must exist in the prefab.
        btn_Corps      = getComponent<Button>("btn_corps");
        btn_Box        = getComponent<Button>("btn_box");
        btn_Activity   = getComponent<Button>("btn_activity");
        btn_bag        = getComponent<Button>("btn_bag");
        btn_match      = getComponent<Button>("btn_match");
        btn_Mail       = getComponent<Button>("btn_mail");
        btn_startGame  = getComponent<Button>("btn_startGame");
        btn_Store      = getComponent<Button>("btn_store");
        btn_Friend     = getComponent<Button>("btn_friends");
        btn_Gift       = getComponent<Button>("btn_gift");
        // Transform.Find returns null when no child has that name, and reading .gameObject from it
        // then throws, so each button must carry its tip child.
        objFriendTip   = btn_Friend.transform.Find("imegFriendTip").gameObject;
        objMailTip     = btn_Mail.transform.Find("imegMailTip").gameObject;
        // Sign, task and VIP card have no cached Button field, so their tip parents are found by
        // name through getGameobject.
        objSign        = getGameobject("btn_sin").transform.Find("imegSignTip").gameObject;
        objTask        = getGameobject("btn_task").transform.Find("imegTaskTip").gameObject;
        objVipcard     = getGameobject("btn_VipCard").transform.Find("imegVipTip").gameObject;
        objBoxTip      = getGameobject("btn_box").transform.Find("imegBoxTip").gameObject;
        objBagTip      = btn_bag.transform.Find("imegBagTip").gameObject;

        //聊天
        var ins = getComponent<UIInterface>("ins_UIChatCompent");
        // The chat wrapper is built from the "ins_UIChatCompent" interface plus this window, and
        // only later set up for the main scene in onShow.
        this.UIChat = new UIChatCompent(ins,this);

    }

    /// <summary>
    /// Only references are released here; event subscriptions are undone separately in
    /// removeListeners.
    /// </summary>
    protected override void clearComponents()
    {
        base.clearComponents();
        btn_Activity    = null;
        btn_bag         = null;
        btn_Box         = null;
        btn_match       = null;
        btn_Mail        = null;
        btn_startGame   = null;
        btn_Store       = null;
        btn_Friend      = null;
        btn_Corps       = null;
        btn_Gift        = null;
        objFriendTip    = null;
        objMailTip      = null;
        objSign         = null;
        objTask         = null;
        objVipcard      = null;
        objBoxTip       = null;
        UIChat          = null;
        objBagTip       = null;

    }

    protected override void addListeners()
    {
        base.addListeners();
        // Only start game and corps are wired here; the other buttons get their handlers in
        // FunctionSwich, because the handler depends on each feature's switch.
        addButtonListener(btn_startGame, ClickStartGame);
        addButtonListener(btn_Corps, onBtnCorps);
        //聊天逻辑
        SingletonTemplate<GED>.Singleton.ED.addListener(ED.refreshChat, this.UIChat.addListenGED);
        SingletonTemplate<GED>.Singleton.ED.addListener(GameEvent.FRIEND_CHAT_MSG, this.UIChat.updatePrivateChat);

        SingletonTemplate<GED>.Singleton.ED.addListener(ED.FunctionStatueUpdata, this.UIChat.checkChatFuncIsOpen);

        SingletonTemplate<GED>.Singleton.ED.addListener(EventEnum.FriendAddCntChanged, setFriendPoint);
        SingletonTemplate<GED>.Singleton.ED.addListener(ED.refreshMailWindow, setMailPoint);
        // Both sign events refresh the same tip, since either one can change whether signing or a
        // sign box is pending.
        SingletonTemplate<GED>.Singleton.ED.addListener((int)E.EVENT_NOTICE.signChange, setSignPoint);
        SingletonTemplate<GED>.Singleton.ED.addListener((int)E.EVENT_NOTICE.signChangeAward, setSignPoint);
        // These events are keyed by bare numbers; removeListeners repeats the same numbers, so a
        // change in one place must be made in both.
        SingletonTemplate<GED>.Singleton.ED.addListener(101068, setTaskPoint);
        SingletonTemplate<GED>.Singleton.ED.addListener(101072, setVipCardPoint);
        SingletonTemplate<GED>.Singleton.ED.addListener(400006, setBoxPoint);

        // The bag tip follows the isHaveNewItem property through setBagPoint; onBtn_bagClick sets
        // it to false after opening the backpack.
        this.bindProperty<bool>(SingletonTemplate<BagService>.Singleton.isHaveNewItem, setBagPoint, true);

        // FunctionSwich shares this event with the chat's own check, and its optional BaseEvent
        // parameter lets it serve as a handler and also be called with no argument from onShow.
        SingletonTemplate<GED>.Singleton.ED.addListener(ED.FunctionStatueUpdata, FunctionSwich);
    }

    protected override void removeListeners()
    {
        base.removeListeners();

        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.refreshChat, this.UIChat.addListenGED);
        SingletonTemplate<GED>.Singleton.ED.removeListener(GameEvent.FRIEND_CHAT_MSG, this.UIChat.updatePrivateChat);

        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.FunctionStatueUpdata, this.UIChat.checkChatFuncIsOpen);

        SingletonTemplate<GED>.Singleton.ED.removeListener(EventEnum.FriendAddCntChanged, setFriendPoint);
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.refreshMailWindow, setMailPoint);
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)E.EVENT_NOTICE.signChange, setSignPoint);
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)E.EVENT_NOTICE.signChangeAward, setSignPoint);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101068, setTaskPoint);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101072, setVipCardPoint);
        SingletonTemplate<GED>.Singleton.ED.removeListener(400006, setBoxPoint);

        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.FunctionStatueUpdata, FunctionSwich);
    }

    /// <summary>
    /// The order matters: chat is set up before the tips, tips are set from current state, then the
    /// guide check may open a further window, and FunctionSwich lays out the buttons last.
    /// </summary>
    protected override void onShow(){

        base.onShow();


        // Opened on each show, so the player property window accompanies the main screen.
        this.openPlayerPropertyWindow();

        UIChatCompentType type = UIChatCompentType.MainScene;
        this.UIChat.Init(type);

        //发送红点消息
        initPoint();

        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 10801);

        SingletonTemplate<PopoTDMrg>.Singleton.codingGameInit(7f);
        //处理窗口逻辑
        if (SingletonTemplate<PlayerInfo>.Singleton.guideOver)       //检测是否为新手
        {
            SingletonTemplate<TodayPopWindowManager>.Singleton.openPopWindow();
        }
        else
        {
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowIsNeedGuide, null, UILayout.Center, UILayer.Guide);
        }

        // Called with no event so the buttons match the current function switches even if no
        // FunctionStatueUpdata event has arrived yet.
        FunctionSwich();
    }

    /// <summary>
    /// Each setter gets null and reads its service directly. setBoxPoint returns at once on null,
    /// so the box tip is switched off here by hand instead.
    /// </summary>
    private void initPoint()
    {
        setFriendPoint(null);
        setCharcterPoint(null);
        setRunePoint(null);
        setMailPoint(null);
        setSignPoint(null);
        setTaskPoint(null);
        setVipCardPoint(null);
        objBoxTip.SetActive(false);
        // The bag tip reads the property's current value, since no change may have been raised
        // since the window opened.
        objBagTip.SetActive(SingletonTemplate<BagService>.Singleton.isHaveNewItem.getProperty());
        
    }

    /// <summary>
    /// Receives the new isHaveNewItem value from the binding made in addListeners.
    /// </summary>
    private void setBagPoint(bool isShow)
    {
        objBagTip.SetActive(isShow);
    }

    /// <summary>
    /// The box tip is driven only by the event payload: Data must be a boxed bool, or the cast
    /// throws. A null event leaves the tip as it is.
    /// </summary>
    private void setBoxPoint(BaseEvent e)
    {
        if (e == null)
            return;
        bool show = (bool)e.Data;
        // SetActive is skipped when the tip already matches, e.g. Data true while the tip is
        // already on.
        if (objBoxTip.activeSelf != show)
            objBoxTip.SetActive(show);
    }

    private void setCharcterPoint(BaseEvent e)
    {
        return;
    }

    private void setRunePoint(BaseEvent e)
    {
        return;
    }

    private void setFriendPoint(BaseEvent e)
    {
        // The friend tip is on while any add requests are pending, e.g. a count of 3 shows it and
        // 0 hides it.
        objFriendTip.SetActive(SingletonTemplate<FriendService>.Singleton.reqAddList.Count > 0);
        return;
    }

    private void setMailPoint(BaseEvent e)
    {
        // The mail tip is active exactly when getAllMailIsRead returns true.
        objMailTip.SetActive(SingletonTemplate<MailService>.Singleton.getAllMailIsRead());
    }

    private void setSignPoint(BaseEvent e)
    {
        // Shown if today is not yet signed, or if it is signed but a sign box can still be
        // collected.
        objSign.SetActive(!SingletonTemplate<SigninSystem>.Singleton.todayIsSigned() || SingletonTemplate<SigninSystem>.Singleton.getTodaySigninIsHaveCanGetBox());
    }

    private void setTaskPoint(BaseEvent e)
    {
        // Shown if any of the activity, daily or growth task groups reports an accomplished task.
        objTask.SetActive(SingletonTemplate<TaskSystem>.Singleton.getActivityIsAccomplish() || SingletonTemplate<TaskSystem>.Singleton.getDailyIsAccomplish() || SingletonTemplate<TaskSystem>.Singleton.getGrowupIsAccomplish());
    }

    private void setVipCardPoint(BaseEvent e)
    {
        objVipcard.SetActive(SingletonTemplate<CardService>.Singleton.getPlayerIsCanGetVipCardAward());
    }

    private void onBtnGift()
    {
        // The isWindowOpen check keeps a second click from opening another CD key window.
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowCDKey)){
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowCDKey, null, UILayout.Center, UILayer.Popup);
        } 
        return;
    }

    private void onBtnOpenVipCard()
    {
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowVipCard))
        {
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowVipCard, null, UILayout.Center, UILayer.Popup);
        }
        // The collect event is sent on every click, even when the VIP card window was already
        // open.
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 30300);
    }

    private void onBtnActivity()
    {
        // The activity window opens on the Web layer with no open check, unlike the other popups
        // here.
        SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowActivity,null,UILayout.Center,UILayer.Web);
    }

    private void onBtnBox()
    {
        // The box tip is cleared before leaving, without waiting for a box event.
        objBoxTip.SetActive(false);

        // Scene-based features reload "UIScene" and name the window to show under the "ui" key of
        // the parameter table.
        Hashtable param = new Hashtable();
        param.Add("ui", WinNames.WindowTimeBox);
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, param);
    }

    private void onBtnCorps()
    {
        return;
    }

    private void onBtnRank()
    {
        Hashtable param = new Hashtable();
        param.Add("ui", WinNames.WindowRankingList);
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, param);
    }

    private void ClickStartGame()
    {
        // Players who have not finished the guide are matched to the guide map instead of a random
        // fight; the collect event 20301 is sent in both cases.
        if (SingletonTemplate<PlayerInfo>.Singleton.guideOver)
        {
            SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.Random);
        }
        else
        {
            SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.GuideMap);
        }
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 20301);
    }

    private void OnBtnSingleModel()
    {
        Hashtable param = new Hashtable();
        param.Add("ui", WinNames.WindowPVE);
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, param);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 20401);
    }

    private void onBtnStartMatch()
    {
        // Type.PVP is passed as the window parameter; WindowModelSelect.onShow casts it back to
        // pick its PVP branches.
        SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowModelSelect, WindowModelSelect.Type.PVP, UILayout.Center, UILayer.Popup);

        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 20101);
    }

    private void onBtnOpenFriend()
    {
        Hashtable param = new Hashtable();
        param.Add("ui", WinNames.WindowFriendMain);
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, param);
        return;
    }

    private void onBtnOpenMailWin()
    {

        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowMailSystem))
        {
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowMailSystem,null,UILayout.Center,UILayer.Popup);
        }
    }

    private void onBtnOpenStore()
    {
        // Opening the mall is requested first; the window check, scene load and collect event all
        // happen only when MallStoreService runs the callback.
        SingletonTemplate<MallStoreService>.Singleton.reqOpenMall((int)ShopType.Mall, () =>
            {
                if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowMallStore))
                {
                    Hashtable param = new Hashtable();
                    param.Add("ui", WinNames.WindowMallStore);
                    // The "param" entry carries MallCellIsBuyOrSend.Buy to the mall window along
                    // with its name.
                    param.Add("param", MallCellIsBuyOrSend.Buy);
                    SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene",GameManager.GameState.UIScene, param);
                    SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 30200);
                }
            }
        );
        return;
    }

    //背包按钮点击事件
    private void onBtn_bagClick()
    {
        Hashtable param = new Hashtable();
        param.Add("ui", WinNames.WindowBackpack);
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, param);
        // The new-item flag is cleared after the backpack scene load is requested, which also
        // turns the bag tip off through its binding.
        SingletonTemplate<BagService>.Singleton.isHaveNewItem.setProperty(false);
    }

    public void OnBtnCharacter()
    {
        Hashtable param = new Hashtable();
        param.Add("ui", WinNames.WindowHeroAttribute);
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, param);
    }

    private void OnClickRune()
    {
        Hashtable param = new Hashtable();
        param.Add("ui", WinNames.WindowRuneSys);
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, param);
    }

    private void OnClickSign()
    {
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowSigninToday))
        {
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowSigninToday, null, UILayout.Center, UILayer.Popup);
        }
    }

    private void OnClickTask()
    {
        Hashtable param = new Hashtable();
        param.Add("ui", WinNames.WindowTaskSystem);
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, param);
    }

    /// <summary>
    /// Each feature follows one rule: switch on means the button is shown and bound to its real
    /// handler. Switch off with type 0 hides it. Switch off with any other type shows it but binds
    /// btnFuncTip. For example, package_btn off with type 0 hides the bag, while type 1 shows it
    /// and a click only shows the tip. Runs on show and on each FunctionStatueUpdata, so a button
    /// can move between these states while the screen is open.
    /// </summary>
    private void FunctionSwich(BaseEvent e = null)
    {

        if (!SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int) SysFuncDef.person_panel))
        {
            if (SingletonTemplate<FunctionService>.Singleton.getFuncSwichType((int)SysFuncDef.person_panel) == 0)
            {
                getGameobject("btn_charcter").SetActive(false);
            }
            else                                                    //当button不可用时，有提示
            {
                getGameobject("btn_charcter").gameObject.SetActive(true);
                // Buttons without a cached field are wired by their object name.
                addButtonListener("btn_charcter", btnFuncTip, true);
            }
        }    
        else
        {
            getGameobject("btn_charcter").gameObject.SetActive(true);
            addButtonListener("btn_charcter", OnBtnCharacter , true);
        }


        if (!SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int) SysFuncDef.package_btn))
        {
            if (SingletonTemplate<FunctionService>.Singleton.getFuncSwichType((int)SysFuncDef.package_btn) == 0)
            {
                btn_bag.gameObject.SetActive(false);
            }
            else
            {
                btn_bag.gameObject.SetActive(true);
                addButtonListener(btn_bag, btnFuncTip, true);
            }

        }
        else
        {
            btn_bag.gameObject.SetActive(true);
            addButtonListener(btn_bag, onBtn_bagClick , true);
        }

        if (!SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int) SysFuncDef.runesystem_btn))
        {
            if (SingletonTemplate<FunctionService>.Singleton.getFuncSwichType((int)SysFuncDef.runesystem_btn) == 0)
            {
                getGameobject("btn_rune").SetActive(false);
            }
            else
            {
                getGameobject("btn_rune").SetActive(true);
                addButtonListener("btn_rune",btnFuncTip, true);
            }
        }
        else
        {
            getGameobject("btn_rune").SetActive(true);
            addButtonListener("btn_rune",OnClickRune , true);
        }


        if (!SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int) SysFuncDef.cdkey_btn))
        {
            if (SingletonTemplate<FunctionService>.Singleton.getFuncSwichType((int)SysFuncDef.cdkey_btn) == 0)
            {
                btn_Gift.gameObject.SetActive(false);
            }
            else
            {
                btn_Gift.gameObject.SetActive(true);
                addButtonListener(btn_Gift,btnFuncTip, true);
            }
        }
        else
        {
            btn_Gift.gameObject.SetActive(true);
            addButtonListener(btn_Gift,onBtnGift , true);
        }
       

        if (!SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int) SysFuncDef.friend_btn))
        {
            if (SingletonTemplate<FunctionService>.Singleton.getFuncSwichType((int)SysFuncDef.friend_btn) == 0)
            {
                btn_Friend.gameObject.SetActive(false);
            }
            else
            {
                btn_Friend.gameObject.SetActive(true);
                addButtonListener(btn_Friend, btnFuncTip, true);
            }
        }
        else
        {
            btn_Friend.gameObject.SetActive(true);
            addButtonListener(btn_Friend, onBtnOpenFriend , true);
        }
        

        if (!SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int) SysFuncDef.mail_btn))
        {
            if (SingletonTemplate<FunctionService>.Singleton.getFuncSwichType((int)SysFuncDef.mail_btn) == 0)
            {
                btn_Mail.gameObject.SetActive(false);
            }
            else
            {
                btn_Mail.gameObject.SetActive(true);
                addButtonListener(btn_Mail, btnFuncTip, true);
            }
        }
        else
        {
            btn_Mail.gameObject.SetActive(true);
            addButtonListener(btn_Mail, onBtnOpenMailWin , true);
        }


        if (!SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int) SysFuncDef.direct_btn))
        {
            if (SingletonTemplate<FunctionService>.Singleton.getFuncSwichType((int)SysFuncDef.direct_btn) == 0)
            {
                getGameobject("btn_sin").SetActive(false);
            }
            else
            {
                getGameobject("btn_sin").SetActive(true);
                addButtonListener("btn_sin", btnFuncTip, true);
            }
        }
        else
        {
            getGameobject("btn_sin").SetActive(true);
            addButtonListener("btn_sin",OnClickSign , true);
        }


        if (!SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int) SysFuncDef.task_btn))
        {
            if (SingletonTemplate<FunctionService>.Singleton.getFuncSwichType((int)SysFuncDef.task_btn) == 0)
            {
                getGameobject("btn_task").SetActive(false);
            }
            else
            {
                getGameobject("btn_task").SetActive(true);
                addButtonListener("btn_task", btnFuncTip, true);
            }
        }
        else
        {
            getGameobject("btn_task").SetActive(true);
            addButtonListener("btn_task",OnClickTask , true);
        }


        if (!SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int) SysFuncDef.shopping_btn))
        {
            if (SingletonTemplate<FunctionService>.Singleton.getFuncSwichType((int)SysFuncDef.shopping_btn) == 0)
            {
                btn_Store.gameObject.SetActive(false);
            }
            else
            {
                btn_Store.gameObject.SetActive(true);
                addButtonListener(btn_Store, btnFuncTip, true);
            }
        }
        else
        {
            btn_Store.gameObject.SetActive(true);
            addButtonListener(btn_Store, onBtnOpenStore , true);
        }

        if (!SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int) SysFuncDef.Activity_btn))
        {
            if (SingletonTemplate<FunctionService>.Singleton.getFuncSwichType((int)SysFuncDef.Activity_btn) == 0)
            {
                btn_Activity.gameObject.SetActive(false);
            }
            else
            {
                btn_Activity.gameObject.SetActive(true);
                addButtonListener(btn_Activity, btnFuncTip, true);
            }
        }
        else
        {
            btn_Activity.gameObject.SetActive(true);
            addButtonListener(btn_Activity, onBtnActivity , true);
        }
        


        if (!SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int) SysFuncDef.Rights_btn))
        {
            if (SingletonTemplate<FunctionService>.Singleton.getFuncSwichType((int)SysFuncDef.Rights_btn) == 0)
            {
                getGameobject("btn_VipCard").SetActive(false);
            }
            else
            {
                getGameobject("btn_VipCard").SetActive(true);
                addButtonListener("btn_VipCard", btnFuncTip, true);
            } 
 
        }
        else
        {
            getGameobject("btn_VipCard").SetActive(true);
            addButtonListener("btn_VipCard", onBtnOpenVipCard , true);
        }
            


        if (!SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int) SysFuncDef.timeboxBtn))
        {
            if (SingletonTemplate<FunctionService>.Singleton.getFuncSwichType((int)SysFuncDef.timeboxBtn) == 0)
            {
                btn_Box.gameObject.SetActive(false);
            }
            else
            {
                btn_Box.gameObject.SetActive(true);
                addButtonListener(btn_Box, btnFuncTip, true);
            }
        }
        else
        {
            btn_Box.gameObject.SetActive(true);
            addButtonListener(btn_Box, onBtnBox , true);
        }


        // Match, single mode and rank are never hidden; only their handler is swapped between the
        // real action and btnFuncTip.
        if (!SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int) SysFuncDef.OnlineMainWin))
        {
            addButtonListener(btn_match, btnFuncTip, true);
        }
        else
        {
            addButtonListener(btn_match, onBtnStartMatch , true);
        }

        if (!SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int) SysFuncDef.GlobalPveWindow))
        {
            addButtonListener("btn_singleMode", btnFuncTip, true);
        }
        else
        {
            addButtonListener("btn_singleMode", OnBtnSingleModel, true);
        }

        if (!SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int) SysFuncDef.sys_rank_award))
        {
            addButtonListener("btn_Rank ", btnFuncTip, true);
        }
        else
        {
            addButtonListener("btn_Rank ", onBtnRank , true);
        }
    }

    private void btnFuncTip()
    {
        // The same tip call, with 1120 and 2.0f, is made by WindowModelSelect.func_sw.
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1120, 2.0f);
    }
}
