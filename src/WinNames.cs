/*
 * String names for the game's windows, grouped by feature in regions, so other code can refer to a
 * window through a field instead of repeating a literal. Most fields are const. Five fields in the
 * rune and bubble-game regions are static strings read at run time instead. Each value matches its
 * field name except WindowLogin, whose value is WindowLoginScreen.
 */
using UnityEngine;

/// <summary>
/// Holds only static data, and no two fields share a value, so two names compare equal only when
/// they come from the same field. Const values are copied into callers when those callers compile,
/// so changing one means rebuilding the code that uses it. The static fields WindowSellRune,
/// WindowPVE, WindowPVEChallenge, WindowTimeBox and WindowPopoLevelup are read at run time, can be
/// reassigned by any code, and cannot be used as case labels in a switch.
/// </summary>
public class WinNames
{
    #region 登陆注册ui
    //登陆界面
    public const string WindowLogin = "WindowLoginScreen";

    //注册界面
    public const string WindowRegisterGame = "WindowRegisterGame";

    //ID登陆界面
    public const string WindowIDLoginGame = "WindowIDLoginGame";

    //修改密码界面
    public const string WindowChangePassword = "WindowChangePassword";

    //所有服务器列表界面
    public const string WindowServerList = "WindowServerList";

    //所有服务器列表(新)
    public const string WindowAllServiceList = "WindowAllServiceList";

    //我的服务器列表(新)
    public const string WindowMyServiceList = "WindowMyServiceList";

    // 角色创建
    public const string WindowCreateCharacter = "WindowCreateCharacter";

    #endregion

    #region 游戏全局系统UI

    //游戏加载界面
    public const string WindowLoading = "WindowLoading";

    //游戏主场景界面
    public const string WindowMainScrene = "WindowMainScrene";

    //主界面玩家货币信息显示
    public const string WindowPlayerMoneyData = "WindowPlayerMoneyData";

    //游戏帮助窗口界面
    public const string WindowHelpExplain = "WindowHelpExplain";

    //升级提醒窗口
    public const string WindowUpTips = "WindowUpTips";

    //普通飘字提示界面
    public const string WindowTipNotifier = "WindowTipNotifier";

    //全局弹框
    public const string WindowPopup = "WindowPopup";

    //游戏滚动公告界面
    public const string WindowRollNotifier = "WindowRollNotifier";

    //游戏技能详细属性界面
    public const string WindowSkillItemExplain = "WindowSkillItemExplain";

    //游戏货币详细属性界面
    public const string WindowMoneyItemExplain = "WindowMoneyItemExplain";

    //游戏等待界面
    public const string WindowWait = "WindowWait";

    //获得物品展示界面
    public const string WindowGetItemListShow = "WindowGetItemListShow";

    //游戏文本输入界面
    public const string WindowInputAction = "WindowInputAction";

    //获得英雄皮肤显示界面
    public const string WindowGetHeroSkinShow = "WindowGetHeroSkinShow";

    //道具子level界面
    public const string WindowChildItemExplain = "WindowChildItemExplain";

    #endregion

    #region 商城ui
    //背包界面
    public const string WindowBackpack = "WindowBackpack";

    //出售物品界面
    public const string WindowItemSell = "WindowItemSell";

    //兑换商店
    public const string WindowExchangeStore = "WindowExchangeStore";
    #endregion

    #region 聊天ui

    //全局聊天主界面
    public const string WindowMainChat = "WindowMainChat";

    //聊天界面编辑文本界面
    public const string WindowChatMessageNew = "WindowChatMessageNew";

    //聊天表情界面
    public const string WindowChatBiaoqing = "WindowChatBiaoqing";

    //聊天头像弹出框界面
    public const string WindowChatHeadPop = "WindowChatHeadPop";


    #endregion

    #region 仓库ui

    //仓库购买英雄装备界面
    public const string WindowBuyItemOnMall = "WindowBuyItemOnMall";
    //仓库购买英雄界面
    public const string WindowBuyHeroOnMall = "WindowBuyHeroOnMall";

    //商城界面
    public const string WindowMallStore = "WindowMallStore";

    //钻石商城界面
    public const string WindowRmbStore = "WindowRmbStore";

    #endregion

    #region 好友ui

    //好友主界面
    public const string WindowFriendMain = "WindowFriendMain";

    //好友添加界面
    public const string WindowFriendReqAddList = "WindowFriendReqAddList";

    #endregion

    #region 好友对战ui

    /// <summary>
    /// Listed in the friend battle region with no description of its own; its value is its field
    /// name.
    /// </summary>
    public const string WindowFightInvite = "WindowFightInvite";

    //好友邀请界面
    public const string WindowFriendInvite = "WindowFriendInvite";

    //好友邀请、组队分享界面
    public const string WindowShareUI = "WindowShareUI";

    //组队界面
    public const string WindowTeamFight = "WindowTeamFight";
    #endregion

    #region 本地对战界面
    //准备界面
    public const string WindowReadyScreen = "WindowReadyScreen";

    //英雄属性界面
    public const string WindowHeroAttribute = "WindowHeroAttribute";

    //本地对战加载界面
    public const string WindowBattleLoading = "WindowBattleLoading";

    //单人对战选择频道界面
    public const string WindowModelSelect = "WindowModelSelect";

    //单人对战选择机器人界面
    public const string WindowModelSelectRobot = "WindowModelSelectRobot";

    //战斗界面
    public const string WindowBattling = "WindowBattling";

    //死亡提醒界面
    public const string WindowDeathPrompts = "WindowDeathPrompts";

    //对战结束界面
    public const string WindowPlayEnd = "WindowPlayEnd";

    //战斗结算界面
    public const string WindowJiesuan = "WindowJiesuan";

    //结算详情界面
    public const string WindowJiesuanDetail = "WindowJiesuanDetail";

    //结算探索界面
    public const string WindowJiesuanOutline = "WindowJiesuanOutline";
    #endregion

    #region 玩家信息界面
    //游戏玩家信息公开查看界面
    public const string WindowPersonalInfo = "WindowPersonalInfo";

    //玩家个人详细信息界面
    public const string WindowPlayerInfo = "WindowPlayerInfo";

    //玩家个人录音界面
    public const string WindowRecordingVoice = "WindowRecordingVoice";

    //玩家个人动态界面
    public const string WindowPlayerSpace = "WindowPlayerSpace";

    //游戏战绩查看界面
    public const string WindowFightRecorded = "WindowFightRecorded";

    //玩家个性化设置常用英雄界面
    public const string WindowOftenHero = "WindowOftenHero";

    //玩家个性化设置更改头像界面
    public const string WindowChangeHead = "WindowChangeHead";

    //玩家个性化设置心情发布
    public const string WindowBuildMood = "WindowBuildMood";
    #endregion

    #region 设置界面
    //系统设置界面
    public const string WindowSystemSetting = "WindowSystemSetting";

    //cdk兑换界面
    public const string WindowCDKey = "WindowCDKey";
    #endregion

    #region 邮件界面

    //单封邮件查看界面
    public const string WindowSingleMailInfo = "WindowSingleMailInfo";

    //邮件系统界面
    public const string WindowMailSystem = "WindowMailSystem";
    #endregion

    #region 铭文系统界面

    //铭文系统界面
    public const string WindowRuneSys = "WindowRuneSys";

    //铭文背包界面
    public const string WindowRuneBag = "WindowRuneBag";

    //铭文购买界面
    public const string WindowRuneBuyAndSell = "WindowRuneBuyAndSell";
    //铭文出售
    public static string WindowSellRune = "WindowSellRune";
    #endregion

    #region 任务系统界面

    //成就系统界面
    public const string WindowTaskSystem = "WindowTaskSystem";

    //成长任务界面
    public const string WindowGrowupTask = "WindowGrowupTask";

    //每日任务界面
    public const string WindowDailyTask = "WindowDailyTask";

    //活动任务界面
    public const string WindowActivityTask = "WindowActivityTask";
    #endregion

    #region 签到系统界面

    //每日签到界面
    public const string WindowSigninToday = "WindowSigninToday";

    //新手签到界面
    public const string WindowNewUserSignin = "WindowNewUserSignin";

    #endregion

    #region vip（贵宾卡系统）界面

    //贵宾卡界面
    public const string WindowVipCard = "WindowVipCard";

    #endregion

    #region 排行

    //排行榜界面
    public const string WindowRankingList = "WindowRankingList";

    #endregion

    #region 调试界面

    //游戏保护界面（查看日志、控制gm信息发送）
    public const string WindowDebug = "WindowDebug";

    #endregion

    #region 快速购买金币系统
    /// <summary>
    /// Name for the quick gold purchase region. It is a const like its neighbours, so callers hold
    /// a compiled-in copy of the string.
    /// </summary>
    public const string WindowGoldStore = "WindowGoldStore";
    #endregion

    #region  查找好友

    /// <summary>
    /// Name for finding friends, separate from WindowFriendReqAddList in the friend region above.
    /// </summary>
    public const string WindowFindFriend = "WindowFindFriend";

    #endregion


    #region  抽奖界面
    /// <summary>
    /// Name for the lottery region, a separate string from WindowGetItemListShow declared above.
    /// </summary>
    public const string WindowBoxReward = "WindowBoxReward";
    #endregion

    #region 资源加载界面

    /// <summary>
    /// This and WindowLoading_battle below are separate strings from both WindowLoading and
    /// WindowBattleLoading, giving four distinct loading names.
    /// </summary>
    public const string WindowLoading_login = "WindowLoading_login";

    public const string WindowLoading_battle = "WindowLoading_battle";

    #endregion

    #region 摇杆界面
    /// <summary>
    /// WindowJoystick is a prefix of WindowJoystickDynamic further down. The two only collide if
    /// names are ever matched by prefix rather than by equality.
    /// </summary>
    public const string WindowJoystick = "WindowJoystick";
    #endregion

    #region 玩家升级界面
    public const string WindowPlayerLevelUp = "WindowPlayerLevelUp";
    #endregion
    
    #region 动态摇杆
    /// <summary>
    /// Separate name from WindowJoystick, kept in its own region.
    /// </summary>
    public const string WindowJoystickDynamic = "WindowJoystickDynamic";
    #endregion

    #region 新手引导
    /// <summary>
    /// WindowGuide and WindowIsNeedGuide are separate names in the beginner-guide region.
    /// </summary>
    public const string WindowGuide = "WindowGuide";
    public const string WindowIsNeedGuide = "WindowIsNeedGuide";
    #endregion

    #region 活动
    /// <summary>
    /// Single entry for the activity region, distinct from WindowActivityTask in the task region.
    /// </summary>
    public const string WindowActivity = "WindowActivity";
    #endregion

    #region 气泡游戏
    /// <summary>
    /// 翻牌界面
    /// </summary>    
    public static string WindowPVE = "WindowPVE";
    /// <summary>
    /// 进入挑战谱
    /// </summary>
    public static string WindowPVEChallenge = "WindowPVEChallenge";
    /// <summary>
    /// 开宝箱
    /// </summary>
    public static string WindowTimeBox = "WindowTimeBox";
    /// <summary>
    /// 气泡游戏升级
    /// </summary>
    public static string WindowPopoLevelup = "WindowPopoLevelup";
    #endregion
    //支付界面
    public const string WindowBuildPay = "WindowBuildPay";
    //弹窗信箱
    public const string WindowGameNotify = "WindowGameNotify";
}
