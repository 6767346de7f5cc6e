/*
 * Boots the game and owns its top-level state machine. Awake sets device, logging and frame
 * settings and loads GameConfig, and only if that succeeds does Initialize start anti-cheat, add
 * the helper components, register every GameState with a StateMatchine and enter the current
 * state. Each frame the machine is ticked from Update and FixedUpdate along with the window,
 * connection and Android back-key managers. Scene changes go through loadScene or
 * loadSceneWithLoadingParam: they record the target scene and the state to reach after loading,
 * then switch the machine to Loading. initAssets and initServices are public entry points that
 * load config data, open windows and start the network services in a fixed order.
 */
using UnityEngine;
using Message;
using System;
using Core.Logger;
using Core.Utils;
using Data.Beans;
using Data.Containers;

public class GameManager : SingletonBehaviour<GameManager>
{
    /// <summary>
    /// 启动状态
    /// </summary>
    public enum GameState
    {
        Invalid, //无效的状态，在切换状态的时候会设置该状态
        Intro, //入口状态
        UpdateRes, //资源状态
        Login,//登录状态
        Character, //捏人状态
        /// <summary>
        /// Main is pinned to 6, so the members after it run Battle 7, Exit 8, Loading 9,
        /// InPreparation 10, Macth 11, UIScene 12, BattleJiesuan 13 and BuildTeam 14, and no member
        /// has the value 5. The state machine is keyed by these int values.
        /// </summary>
        Main = 6, //主界面
        Battle,//战斗开始状态
        Exit,// 退出状态
        Loading , //loading阶段，资源加载，不处理服务器数据
        InPreparation, //准备阶段,资源加载完成，可以处理服务器数据
        Macth,//匹配界面
        UIScene,
        BattleJiesuan,
        BuildTeam,
    }
    /// <summary>
    /// 当前状态   
    /// </summary>
    public GameState _CurrentState = GameState.Intro;

    /// <summary>
    /// 所使用的状态机util
    /// </summary>
    StateMatchine<GameManager> mStateMachine;

    /// <summary>
    /// 当前的职业
    /// </summary>
    public Profession CurrentProfession = Profession.PunkBoy;

    /// <summary>
    /// 当前关卡ID
    /// </summary>
    public int CurrentMissionId = 10001;

    /// <summary>
    /// 是否是填GM
    /// </summary>
    public bool isGM;

    /// <summary>
    /// 是否是Debug模式
    /// </summary>
    public bool IsDebugMode = false;

    /// <summary>
    /// Holds the last state passed to changeState. It can differ from getCurrentState, which asks
    /// the machine itself.
    /// </summary>
    public GameState CurrentState
    {
        get
        {
            return _CurrentState;
        }
        set
        {
            _CurrentState = value;
        }
    }


    /// <summary>
    /// The scene name that loadScene or loadSceneWithLoadingParam last set, and the target the
    /// Loading state works from.
    /// </summary>
    private string mCurrentScene = "PGame_Login"; // 初始黑屏写死为静态界面

    private string mLastScene = "PGame_Login";

    /// <summary>
    /// The state to enter once the Loading phase has finished loading CurrentScene.
    /// </summary>
    public GameState NextState { get; set; }


    public string CurrentScene
    {
        get
        {
            return this.mCurrentScene;
        }
        // Each assignment first moves the old value into mLastScene. Setting "Battle" while on
        // "PGame_Login" leaves mLastScene at "PGame_Login". Setting the same name twice makes both
        // fields equal.
        set
        {
            this.mLastScene = this.mCurrentScene;
            this.mCurrentScene = value;
        }
    }

    /// <summary>
    /// Always reports Low. Assignments are discarded.
    /// </summary>
    public EffectLodLevel EffectLevel
    {
        get
        {
            return EffectLodLevel.Low;
        }
        set
        {
        }
    }

    public override void Awake()
    {
        base.Awake();
        // Runs before GameConfig is loaded, so anything done here can't rely on config values.
        DeviceDetector.resetResolution();
        Debuger.Log("Game Start, Debuger");
        Debug.Log("Game Start, Debug");
        Logger.init(false, true);
        Logger.dbg("平台类型:" + Application.dataPath);
        Logger.dbg("获取该平台StreamingAssets(只读)文件夹路径:" + Application.streamingAssetsPath);
        Logger.dbg("获取该平台persistentDataPath(读写)文件夹路径:" + Application.persistentDataPath);
        Logger.dbg("获取该平台临时数据路径(只读)文件夹路径:" + Application.temporaryCachePath);
        Caching.CleanCache();
        Debuger.Log( "----Application Awake-----");
        Logger.dbg("----Application Awake-----");
        Application.runInBackground = true;
        Application.targetFrameRate = 60;
        // From here every Unity log message of any type is also routed through handleGlobalLog.
        Application.logMessageReceived += handleGlobalLog;
        QualitySettings.vSyncCount = 0;
        Screen.sleepTimeout = UnityEngine.SleepTimeout.NeverSleep;

        Logger.dbg("开始初始化配置,GameConfig...");
        // If config fails to load, Initialize is never called. No state machine or services exist,
        // and Update and FixedUpdate skip the machine because it stays null.
        if (!GameConfig.initialize())
        {
            Logger.err("无法初始化配置,GameConfig,程序退出!");
            Application.Quit();
        }
        else
            Initialize();
    }

    private void  Initialize()
    {
        Logger.dbg("初始化配置结束,GameConfig成功");
        // Keeps GameObjectExt alive across scene loads, so the components added to it in
        // initializeSingleton survive scene changes.
        DontDestroyOnLoad(GameObjectExt);

        Logger.dbg("---内存加密开始---");
        ObscuredUser.init();
        Logger.dbg("---内存加密结束---");

        // In debug mode the beans are loaded here, between ConfLoader init and kill, which
        // loadPreuseData does again later.
        if (IsDebugMode)
        {
            ConfLoader.Singleton.init("123456");
            BeanFactory.loadAll();    // 加载所有bean
            ConfLoader.Singleton.kill();
        }
        Logger.dbg("---initializeSingleton begin---");
        // The order matters. The components come first, then the machine is built, and only then
        // can changeState act, because changeState does nothing while mStateMachine is null.
        // CurrentState still holds its field default Intro, so the first state entered is Intro
        // unless the field was changed in the inspector.
        this.initializeSingleton();
        this.initializeGameState();
        this.changeState(this.CurrentState,null);
        Debug.Log("---Debuger.Enabled---");
        Debuger.Enabled = true;
        // The listener registers on MapService observables, so from here on match and map messages
        // can trigger scene loads.
        SingletonTemplate<GlobalServerMessageListener>.Singleton.Init();
    }
    public override void Start()
    {
        base.Start();

        SingletonTemplate<PopoTDMrg>.Singleton.codingGameInit();
    }

	public override void Update ()
	{
	    base.Update();
        if (this.mStateMachine != null)
        {
            this.mStateMachine.update();
        }
	    // WindowManager is ticked with the frame delta, while ConnectManager is passed
	    // Time.fixedDeltaTime.
	    SingletonTemplate<WindowManager>.Singleton.onUpdate(Time.deltaTime);
        SingletonTemplate<ConnectManager>.Singleton.update(Time.fixedDeltaTime);
        SingletonTemplate<IPhoneInputMrg>.Singleton.update();
	}

    public void FixedUpdate()
    {
        if(this.mStateMachine != null)
        {
            this.mStateMachine.fixedUpdate();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (mStateMachine != null)
        {
            mStateMachine.clear();
            mStateMachine = null;
        }

        // Stops the connection only when the object being destroyed is the registered singleton,
        // so destroying a second GameManager leaves the live connection running.
        if (SingletonBehaviour<GameManager>.Singleton != null
            && SingletonBehaviour<GameManager>.Singleton == this)
        {
            SingletonTemplate<ConnectManager>.Singleton.stop();
        }
        TalkingDataGA.OnEnd();
    }
    public override void OnApplicationQuit()
    {
        base.OnApplicationQuit();
        TalkingDataGA.OnKill();
    }
    /// <summary>
    /// On resume the resolution is reset and the process check runs before the listener is told.
    /// The listener is notified in both directions.
    /// </summary>
    public override void OnApplicationPause(bool paused)
    {
        if (!paused)
        {
            DeviceDetector.resetResolution();
            IllegalProcessChecker.CheckImmediately();
        }
        SingletonTemplate<GlobalServerMessageListener>.Singleton.OnApplicationPause(paused);
    }


      /// <summary>
      /// Some components go on GameObjectExt and others on this component's own gameObject. The
      /// event carries the fixed argument 10101.
      /// </summary>
      private void initializeSingleton()
    {
         UnityEngine.GameObject go = GameObjectExt;
    
        go.getOrAddComponent<CrossThreadQueue>();
        gameObject.getOrAddComponent<CoroutineManager>();
        go.getOrAddComponent<MonoObjectPool>();
        gameObject.getOrAddComponent<AudioManager>();
        gameObject.getOrAddComponent<EventHandle>();
        go.getOrAddComponent<QuickManager>();

        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 10101);

    }

    /// <summary>
    /// Config data must be loaded before the windows and services, which read it.
    /// </summary>
    public void initAssets()
    {
        this.loadPreuseData();
         //打开所有窗口
        SingletonTemplate<WindowManager>.Singleton.initAllWindows();
        //初始化服务
        this.initServices();
    }

    public void initServices()
    {

        // WaitData is initialised before any service.
        SingletonBehaviour<WaitData>.Singleton.Init();
        Logger.dbg("------initServices start----------");
        SingletonTemplate<LoginService>.Singleton.initService();
        SingletonTemplate<MapService>.Singleton.initService();
        SingletonTemplate<FightService>.Singleton.initService();
        SingletonTemplate<ChatService>.Singleton.initService();
        SingletonTemplate<BagService>.Singleton.initService();
        SingletonTemplate<MallStoreService>.Singleton.initService();
        SingletonTemplate<FriendService>.Singleton.initService();
        SingletonTemplate<TeamService>.Singleton.initService();
        SingletonTemplate<TaskService>.Singleton.initService();
        SingletonTemplate<RuneService>.Singleton.initService();
        SingletonTemplate<MailService>.Singleton.initService();
        SingletonTemplate<ChallengeService>.Singleton.initService();
        SingletonTemplate<SignInService>.Singleton.initService();
        SingletonTemplate<CardService>.Singleton.initService();
        SingletonTemplate<BombService>.Singleton.initService();
        SingletonTemplate<PlayerService>.Singleton.initService();
        SingletonTemplate<BoxService>.Singleton.initService();
        SingletonTemplate<RechargeService>.Singleton.initService();
        SingletonTemplate<FunctionService>.Singleton.initService();
        SingletonTemplate<RankService>.Singleton.initService();
        Logger.dbg("------initServices end----------");
    }

    /// <summary>
    /// All reads must happen between ConfLoader init and kill. The beans load first, then the
    /// language and global containers.
    /// </summary>
    private void loadPreuseData()
    {

        Logger.dbg("---加载初始数据 start");
        ConfLoader.Singleton.init("123456");
        BeanFactory.loadAll();    // 加载所有bean
        GameDataManager.Instance.LanguageContainer.loadDataFromBin();
        GameDataManager.Instance.t_globalContainer.loadDataFromBin();
        ConfLoader.Singleton.kill();
        Logger.dbg("---加载初始数据 end");
    }
    /// <summary>
    /// unity debug.log统一处理
    /// </summary>
    /// <param name="logString"></param>
    /// <param name="stackTrace"></param>
    /// <param name="type"></param>
        private void handleGlobalLog(string logString, string stackTrace, UnityEngine.LogType type)
    {
        // Every log type, including plain Debug.Log, is written through Logger.err as message,
        // then the bracketed stack trace, then the type name.
        Logger.err(logString + "[" + stackTrace + "]" + type.ToString());
    }

    /// <summary>
    /// Builds a new machine each call and registers eleven states under their enum int values.
    /// Invalid, Character and Exit are not registered.
    /// </summary>
    public void initializeGameState()
    {
        this.mStateMachine = new StateMatchine<GameManager>(this);

        this.mStateMachine.registerState((int)GameState.Intro, new GameIntroState());
        this.mStateMachine.registerState((int)GameState.UpdateRes, new GameUpdateState());
        this.mStateMachine.registerState((int)GameState.Login, new GameLoginState());
        //状态需要在GameInPreparationState里处理
        this.mStateMachine.registerState((int)GameState.Loading, new GameLoadingState());
        this.mStateMachine.registerState((int)GameState.Main, new GameMainState());

        this.mStateMachine.registerState((int)GameState.InPreparation, new GameInPreparationState());
        this.mStateMachine.registerState((int)GameState.Battle, new GameBattleState());
        this.mStateMachine.registerState((int)GameState.Macth, new GameMacthState());
        this.mStateMachine.registerState((int)GameState.UIScene, new GameUISceneState());
        this.mStateMachine.registerState((int)GameState.BattleJiesuan, new GameBattleJiesuanState());
        this.mStateMachine.registerState((int)GameState.BuildTeam, new GameBuildTeam());

    }


    /// <summary>
    /// Casts the machine's int state back to GameState. It throws if called before
    /// initializeGameState or after OnDestroy has cleared the machine.
    /// </summary>
    public GameState getCurrentState()
    {
        return (GameState)this.mStateMachine.getCurrentState();
    }


    public bool isCurrentState(GameState state)
    {
        return this.getCurrentState() == state;
    }

    /// <summary>
    /// Does nothing, and leaves CurrentState unchanged, when there is no machine. Otherwise
    /// CurrentState already holds the target while the machine switches, and obj is handed to the
    /// machine as the state's parameter.
    /// </summary>
    public void changeState(GameState gameState, object obj = null)
    {
        if (this.mStateMachine != null)
        {
            CurrentState = gameState;
            this.mStateMachine.changeState((int)gameState, obj);
        }
    }

    /// <summary>
    /// Returns 0 when there is no machine. Otherwise it returns whatever size the machine reports
    /// for preloading nextState, and the callback goes to the machine.
    /// </summary>
    public long AsyncPreloadNextStateRes(GameState nextState, System.Action callback)
    {
        long totalPreloadSize = 0;
        if (this.mStateMachine != null)
        {
            totalPreloadSize = this.mStateMachine.AsyncPreloadNextStateRes((int)nextState, callback);
        }
        return totalPreloadSize;
    }

    public void loadScene(string sceneName, GameState nextState)
    {
        this.CurrentScene = sceneName;
        this.NextState = nextState;

        // Switches to Loading with a null parameter. Callers that need to pass data to the loading
        // phase use loadSceneWithLoadingParam.
        this.changeState(GameState.Loading);   // changestate到loading阶段
    }



    public void loadSceneWithLoadingParam(string sceneName, GameState state, object param = null)
    {
        this.CurrentScene = sceneName;
        this.NextState = state;
        // The same sequence as loadScene, except that param travels to the Loading state as its
        // change-state object.
        this.changeState(GameState.Loading, param);
    }


    public void OnLevelWasLoaded(int level)
    {
        // Empties the UI atlas cache on each scene load.
        SingletonTemplate<UIAtlasManager>.Singleton.Clear();
    }

    /// <summary>
    /// 释放掉部分SingletonData数据
    /// </summary>
    public void ClearSingletonData()
    {
        // Each of the four singletons is destroyed only when IsNull reports false, so absent ones
        // are skipped.
        if (!SingletonTemplate<TimeBoxData>.IsNull())
        {
            SingletonTemplate<TimeBoxData>.Singleton.Destroy();
        }
        if (!SingletonTemplate<TaskSystem>.IsNull())
        {
            SingletonTemplate<TaskSystem>.Singleton.Destroy();
        }
        if (!SingletonTemplate<RuneSystem>.IsNull())
        {
            SingletonTemplate<RuneSystem>.Singleton.Destroy();
        }
        if (!SingletonTemplate<PopoLevelupData>.IsNull())
        {
            SingletonTemplate<PopoLevelupData>.Singleton.Destroy();
        }
    }
}
