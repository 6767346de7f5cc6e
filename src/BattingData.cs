/*
 * Holds the static state of the current battle: the match, the map, the hero in use with its level
 * and experience, an item count and whether the match is over. MacthBean loads the match bean from
 * matchId on first read and caches it. Mode derives a 0 or 1 value from matchId on first read and
 * caches it as well. Both caches are refreshed only after Clear empties them, so setting a new
 * matchId without calling Clear first leaves the old bean and mode in place.
 */
using Data.Beans;
using UnityEngine;

/// <summary>
/// 战斗数据
/// </summary>
public class BattingData
{
    /// <summary>
    /// 玩法数据
    /// </summary>
    public static int matchId = 0;

    // 玩法数据
    private static t_matchBean macthBean = null;
    public static t_matchBean MacthBean
    {
        get
        {
            // The bean is fetched from BeanFactory on the first read only; if the lookup gives
            // null, the next read tries again.
            if (macthBean == null)
            {
                macthBean = BeanFactory.getMacthBean(matchId);
            }
            return macthBean;
        }
    }

    /// <summary>
    /// 关卡Id
    /// </summary>
    public static int mapId = 0;

    /// <summary>
    /// 使用的英雄id
    /// </summary>
    public static int useItemId = 0;

    /// <summary>
    /// 英雄个数（ 超值活动2，暂时判断当前挑战来使用）
    /// </summary>
    public static int itemNum = 0;

    /// <summary>
    /// 当前挑战英雄等级
    /// </summary>
    public static int curUseHeroLevel;

    /// <summary>
    /// 当前挑战英雄经验
    /// </summary>
    public static int curUseHeroExp;

    /// <summary>
    /// 当前比赛是否结束
    /// </summary>
    public static bool macthOver = false;

    /// <summary>
    /// 0 单人模式 1 多人模式
    /// </summary>
    static int mode = -1;
    public static int Mode
    {
        get
        {
            // -1 marks the value as not yet computed. matchId is read as a ReqFightType: the three
            // robot types and Challenge give 1, and every other value gives 0.
            if (mode == -1)
            {
                ReqFightType t = (ReqFightType)matchId;
                switch (t)
                {
                    case ReqFightType.SoloRobot:
                    case ReqFightType.TeamRobot:
                    case ReqFightType.ChaosFightRobot:
                    case ReqFightType.Challenge:
                        mode = 1;
                        break;
                    default:
                        mode = 0;
                        break;
                }
            }
            return mode;
        }
    }

    public static void Clear()
    {
        matchId = 0;
        macthBean = null;
        useItemId = 0;
        itemNum = 0;
        mapId = 0;
        // Going back to -1 makes the next Mode read derive the value again from the new matchId.
        mode = -1;
        macthOver = false;
        // The shared team list is emptied only when it exists and has entries. curUseHeroLevel and
        // curUseHeroExp are not reset here.
        if (SingletonTemplate<TeamService>.Singleton.teamList != null && SingletonTemplate<TeamService>.Singleton.teamList.Count > 0)
            SingletonTemplate<TeamService>.Singleton.teamList.Clear();
    }
}
