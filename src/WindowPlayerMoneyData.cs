/*
 * Drives a title bar that shows three currency counts with their icons, a battery fill, a ping
 * icon and either a return or a settings button. Components are looked up in cacheComponents, and
 * listeners on the shared event dispatcher are added and removed together. A Set_MoneyInfo event
 * supplies the currency types and scene state, and every later count refresh and icon click
 * indexes into the array it stores. A battery read is started from that handler and then repeats
 * itself on a fixed delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class WindowPlayerMoneyData :BaseUIWindow
{
    private Image mImg_electricity;
    private Image mImg_ping;

    private Button mBtn1;
    private Button mBtn2;
    private Button mBtn3;
    private Text txt_count1;
    private Text txt_count2;
    private Text txt_count3;

    private Image img_Ico1;
    private Image img_Ico2;
    private Image img_Ico3;

    /// <summary>
    /// Holds exactly the three currency types shown, by slot; it stays null until a SetMoneyInfo
    /// call, so counts or icon clicks before then cannot resolve a type.
    /// </summary>
    private MoneyType[] showTypes;
    UIFacePlayerInfo playerInfo;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mImg_electricity = getComponent<Image>("img_electricity");
        mImg_ping = getComponent<Image>("img_ping");

        mBtn1 = getComponent<Button>("btn_add1");
        mBtn2 = getComponent<Button>("btn_add2");
        mBtn3 = getComponent<Button>("btn_add3");
        txt_count1 = getComponent<Text>("txt_count1");
        txt_count2 = getComponent<Text>("txt_count2");
        txt_count3 = getComponent<Text>("txt_count3");

        img_Ico1 = getComponent<Image>("img_Ico1");
        img_Ico2 = getComponent<Image>("img_Ico2");
        img_Ico3 = getComponent<Image>("img_Ico3");
        // The head-picture helper is built and initialised here, but its listeners are torn down
        // in removeListeners, where the field is also cleared.
        playerInfo = new UIFacePlayerInfo(getComponent<UIInterface>("insheadPic"));
        playerInfo.Init();
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mImg_electricity = null;
        mImg_ping = null;

        mBtn1 = null;
        mBtn2 = null;
        mBtn3 = null;
        txt_count1 = null;
        txt_count2 = null;
        txt_count3 = null;

        img_Ico1 = null;
        img_Ico2 = null;
        img_Ico3 = null;
    }
    protected override void addListeners()
    {
        base.addListeners();
        // The icon images themselves act as buttons, each opening an explanation for the currency
        // in the matching showTypes slot, anchored at that icon.
        addButtonListener("img_Ico1", onBtnGold, true);
        addButtonListener("img_Ico2", onBtnRMB, true);
        addButtonListener("img_Ico3", onBtnDiamond, true);
        addButtonListener("btn_return", OnClickReturn, true);
        addButtonListener("btn_setting", OnClickSetting, true);

        // Any money change refreshes all three counts, reusing initData as the handler through its
        // optional event parameter.
        SingletonTemplate<GED>.Singleton.ED.addListener(EventType.PlayerMoney_Change, initData);
        SingletonTemplate<GED>.Singleton.ED.addListener(EventType.Set_MoneyInfo, SetMoneyInfo);
        SingletonTemplate<GED>.Singleton.ED.addListener(EventType.Change_NetPing_Info, setWifiValue);
    }

    protected override void removeListeners()
    {
        base.removeListeners();

        SingletonTemplate<GED>.Singleton.ED.removeListener(EventType.PlayerMoney_Change, initData);
        SingletonTemplate<GED>.Singleton.ED.removeListener(EventType.Set_MoneyInfo, SetMoneyInfo);
        SingletonTemplate<GED>.Singleton.ED.removeListener(EventType.Change_NetPing_Info, setWifiValue);
        playerInfo.removeListener();
        playerInfo = null;

    }

    private void onBtnGold()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openMontyExlpain(showTypes[0], img_Ico1.gameObject);
    }
    private void onBtnRMB()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openMontyExlpain(showTypes[1], img_Ico2.gameObject);
    }
    private void onBtnDiamond()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openMontyExlpain(showTypes[2], img_Ico3.gameObject);
    }
    private void onBtn_add1()
    {

    }
    private void onBtn_add2()
    {

    }
    private void onBtn_add3()
    {
        // The open check stops repeated clicks from stacking a second store window.
        if (!WindowManager.Singleton.isWindowOpen(WinNames.WindowRmbStore))
        {
            WindowManager.Singleton.open(WinNames.WindowRmbStore, null, UILayout.Center, UILayer.Popup);
        }
    }

    protected override void onShow()
    {
        base.onShow();
        // Runs on every show, so the recharge button always reflects the current function switch.
        setRMB();
    }

    //充值按钮特殊处理
    private void setRMB()
    {
        bool funcSwich = SingletonTemplate<FunctionService>.Singleton.getFuncSwich(FunctionId.RechargeFunc);
        if (!funcSwich)
        {
            // The switch type only matters while recharge is off: 0 hides the button, and any
            // other value keeps it visible but shows tip 1119 for 2.0f instead of opening the
            // store.
            int functionSwitchType = SingletonTemplate<FunctionService>.Singleton.getFuncSwichType(FunctionId.RechargeFunc);
            //0. 直接隐藏 1. 点击提示暂未开放
            if (functionSwitchType==0)
            {
                mBtn3.gameObject.SetActive(false);
            }
            else
            {
                mBtn3.gameObject.SetActive(true);
                addButtonListener(mBtn3, () =>
                {
                    SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1119, 2.0f);
                }, true);
            }
        }
        else
        {
            mBtn3.gameObject.SetActive(true);
            addButtonListener(mBtn3, onBtn_add3, true);
        }
    }
    private void SetMoneyInfo(BaseEvent e)
    {
        // The event data must be a TitleUIData whose moneyTypes holds at least three entries,
        // because slots 0 to 2 are read straight after.
        TitleUIData data = e.Data as TitleUIData;
        showTypes = data.moneyTypes;
        initData();
        getElectricityValue();
        setImage(img_Ico1, SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType(showTypes[0]));
        setImage(img_Ico2, SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType(showTypes[1]));
        setImage(img_Ico3, SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType(showTypes[2]));

        // The in-UI-scene title shows return and a UI name, while any other state shows settings
        // and the player head instead, so the two groups are always opposite.
        bool isUIScene = data.curGameState == GameManager.GameState.UIScene;

        setGameobjectActive("btn_return", isUIScene);
        setGameobjectActive("btn_setting", !isUIScene);

        setGameobjectActive("obj_uiName", isUIScene);
        playerInfo.SetActive(!isUIScene);
        if (data.curGameState == GameManager.GameState.UIScene)
        {
            setText("txt_uiName", data.uiName);
        }
    }

    private void SetMoneyInfo(object obj)
    {
        if (obj != null)
        {
            showTypes = obj as MoneyType[];
        }
        else {
            // A null argument falls back to gold, diamond and rmb in that slot order; non-null
            // data that is not a MoneyType array leaves showTypes null.
            showTypes = new MoneyType[] { MoneyType.gold, MoneyType.diamond, MoneyType.rmb };
        }
        
        initData();
        getElectricityValue();
        setImage(img_Ico1, SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType(showTypes[0]));
        setImage(img_Ico2, SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType(showTypes[1]));
        setImage(img_Ico3, SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType(showTypes[2]));
        // Native size is applied after the sprites are set, so each icon takes the size of its new
        // sprite.
        img_Ico1.SetNativeSize();
        img_Ico2.SetNativeSize();
        img_Ico3.SetNativeSize();
    }

    void OnClickReturn()
    {
        // A Main return state reloads UIScene without a parameter, while any other state passes
        // the stored param to the loading call.
        TitleReturnParam returnParam = GameLoadingState.GetLastUI();
        if (returnParam.gameState == GameManager.GameState.Main)
        {
            GameManager.Singleton.loadScene("UIScene", GameManager.GameState.Main);
        }
        else {
            GameManager.Singleton.loadSceneWithLoadingParam("UIScene", returnParam.gameState, returnParam.param);
        }
    }

    void OnClickSetting()
    {
        if (!WindowManager.Singleton.isWindowOpen(WinNames.WindowSystemSetting))
        {
            WindowManager.Singleton.open(WinNames.WindowSystemSetting, SystemSetWindow.MainScene, UILayout.Center, UILayer.Popup);
        }

    }

    /// <summary>
    /// Reads each slot's count from the player singleton and writes it as plain text, for example
    /// slot 0 gold with 1500 shows "1500".
    /// </summary>
    private void initData(BaseEvent e = null)
    {
        txt_count1.text = SingletonTemplate<PlayerInfo>.Singleton.getMoneyCountByType(showTypes[0]).ToString();
        txt_count2.text = SingletonTemplate<PlayerInfo>.Singleton.getMoneyCountByType(showTypes[1]).ToString();
        txt_count3.text = SingletonTemplate<PlayerInfo>.Singleton.getMoneyCountByType(showTypes[2]).ToString();
    }

    /// <summary>
    /// Delay handed to delayCall between battery reads.
    /// </summary>
    private const float 动态读取间隔时间 = 60f;

    private void getElectricityValue()
    {
        // Scheduling the next call before reading means each call starts another cycle, so every
        // SetMoneyInfo call adds its own repeating chain.
        delayCall(动态读取间隔时间, getElectricityValue);
        // The reading is divided by 100 to fit the 0 to 1 fill range, so 75 fills the bar to 0.75.
        mImg_electricity.fillAmount = BatteryManager.Get.GetBattery() / 100f;
    }

    private void setWifiValue(BaseEvent e)
    {
        if (e == null)
        {
            return;
        }
        // The event data is unboxed straight to int, so it must carry a boxed int ping value.
        int ping = (int)e.Data;
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImg_ping, getWifiImgName(ping));
    }

    /// <summary>
    /// Maps a ping value to a sprite name through upper-inclusive bands; for example 120 fails the
    /// first test and lands in the second band, returning "dt-wf03". Values of zero or below fall
    /// into the first band, and anything above 400 gets the same sprite.
    /// </summary>
    private string getWifiImgName(int value)
    {
        //（ 0 , 80 ]
        if (value <= 80)
        {
            return "dt-wf04";
        }

        //( 80 , 150 ]
        if (80 < value && value <= 150)
        {
            return "dt-wf03";
        }

        //( 150 , 300 ]
        if (150 < value && value <= 300)
        {
            return "dt-wf02";
        }

        //( 300 , 400 ]
        if (300 < value && value <= 400)
        {
            return "dt-wf01";
        }

        //( 400 , 500 ]
        if (400 < value && value <= 500)
        {
            return "dt-wfd01";
        }

        //较卡 ping大于500ms
        return "dt-wfd01";
    }
}

/// <summary>
/// 标题界面的数据类
/// </summary>
public class TitleUIData
{
    /// <summary>
    /// 标题界面需要显示的三种类型的货币
    /// </summary>
    public MoneyType[] moneyTypes = null;
    /// <summary>
    /// 昵称界面需要显示的界面名称类型
    /// </summary>
    public string uiName;
    /// <summary>
    /// 当前所属的游戏状态，用于确定标题是游戏内标题还是游戏外标题，最终影响显示
    /// </summary>
    public GameManager.GameState curGameState ;
}

/// <summary>
/// Describes where the return button should lead: OnClickReturn reads gameState to pick the scene
/// load call and forwards param when the state is not Main.
/// </summary>
public class TitleReturnParam
{
    /// <summary>
    /// 界面名称
    /// </summary>
    public string uiName;
    /// <summary>
    /// 界面参数
    /// </summary>
    public object param;
    /// <summary>
    /// 游戏状态
    /// </summary>
    public GameManager.GameState gameState;
}
