/*
 * Static lookups into the game's table data held by the GameDataManager singleton. Most methods
 * take an integer key, fetch the row from that table's container map, report a miss through
 * Logger.ExcelErr and return null. A few differ. The text getter returns an empty string or a
 * space instead of null, the global getter returns a fresh default row, and the switch getter
 * returns a bool. Several methods scan a container's list to filter rows or find a value range.
 * Two overloads build composite keys from an id and a level. The class keeps no state of its own;
 * apart from the attribute formatter, each method reads GameDataManager.Instance when it runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Data.Containers;
using Data.Beans;

public class BeanFactory
{
    /// <summary>
    /// Delegates to the data manager's loadAll. The getters below read containers from this same
    /// GameDataManager.Instance, so a lookup only sees what that instance holds at the moment it
    /// runs.
    /// </summary>
    public static void loadAll()
    {
        GameDataManager.Instance.loadAll();
    }
    /// <summary>
    /// Returns the same singleton the getters read, giving direct access to containers that have no
    /// getter in this class.
    /// </summary>
    public static GameDataManager GetBeanDataManager()
    {
        return GameDataManager.Instance;
    }
    /// <summary>
    /// Returns the text for id. Each literal backslash-n pair in the stored text becomes a real
    /// newline. When arguments are given, placeholders are filled by string.Format. Example: stored
    /// text Lv{0}, then a real backslash and n, then HP, with canshu {5}, yields Lv5, a line break,
    /// then HP.
    /// </summary>
    public static string getLanguageContent(int id, params object[] canshu)
    {
        t_textBean bean = null;
        GameDataManager.Instance.t_textContainer.getMap().TryGetValue(id, out bean);
        // A missing id yields an empty string rather than null, so callers can concatenate the
        // result without a null check.
        if (bean == null)
        {
            Logger.ExcelErr("找不到语言包数据: [" + id + "]");
            return string.Empty;
        }
        // Text that isNullOrEmpty reports as empty comes back as a single space. This is a
        // different result from the empty string returned for a missing id.
        if(bean.t_SC.isNullOrEmpty())
        {
           return " ";
        }
        // Formatting is applied only when arguments exist. Text with stray braces and no arguments
        // is therefore returned as-is instead of making string.Format throw a FormatException.
        if (canshu != null && canshu.Length > 0)
        {
            // The newline replacement runs on the format string before formatting. A backslash-n
            // inside an argument value is therefore left untouched.
            return string.Format(bean.t_SC.Replace("\\n", "\n"), canshu);
        }
        return bean.t_SC.Replace("\\n", "\n");
    }
    /// <summary>
    /// Returns a usable row even for an unknown id, so callers can read fields without a null
    /// check.
    /// </summary>
    public static t_globalBean getGlobalBean(int id)
    {
        t_globalBean bean = null;
        GameDataManager.Instance.t_globalContainer.getMap().TryGetValue(id, out bean);
        if (bean == null)
        {
            Logger.ExcelErr("找不到全局数据: [" + id + "]");
            // The fallback row is built fresh on each miss and never stored in the container, so
            // every miss gives a separate object holding whatever the t_globalBean constructor
            // sets.
            bean = new t_globalBean();
        }
        return bean;
    }

    /// <summary>
    /// Scans the whole action list instead of the map and collects each row whose t_owner equals
    /// templateId, keeping list order. No match gives an empty array, never null, and nothing is
    /// logged. Each call walks the full table.
    /// </summary>
    public static t_actionBean[] getActionBeanGroupByTemplateId(int templateId)
    {
        System.Collections.Generic.List<t_actionBean> tempList = new System.Collections.Generic.List<t_actionBean>();
        var actions = GameDataManager.Instance.t_actionContainer.getList();
        foreach (var action in actions)
        {
            if (action.t_owner == templateId)
            {
                tempList.Add(action);
            }
        }
        return tempList.ToArray();
    }

    //通过ID, 拿到动作表里面的数据
    public static t_actionBean getActionBean(int id)
    {
        // On a miss this logs and returns null with no fallback object, the same as most getters
        // below, so callers must check the result before use.
        t_actionBean bean = null;
        GameDataManager.Instance.t_actionContainer.getMap().TryGetValue(id, out bean);
        if (bean == null)
        {
            Logger.ExcelErr("找不到动作模板数据: [" + id + "]");
        }
        return bean;
    }
    public static t_equipBean getEquipBean(int id)
    {
        t_equipBean bean = null;
        GameDataManager.Instance.t_equipContainer.getMap().TryGetValue(id, out bean);
        if (bean == null)
        {
			Logger.ExcelErr("t_equip表, 找不到装备数据, id: ["+id+"]");
        }
        return bean;
    }
    /// <summary>
    /// getPlayerBean further down reads this same hero container with the same key. Both return the
    /// same row; only the logged message differs.
    /// </summary>
    public static t_heroBean getHeroBean(int id)
    {
        t_heroBean bean = null;
        GameDataManager.Instance.t_heroContainer.getMap().TryGetValue(id, out bean);
        if (bean == null)
        {
            Logger.ExcelErr("找不到英雄数据数据: [" + id + "]");
        }
        return bean;
    }
    public static t_head_portraitBean getHeadBean(int id)
    {
        t_head_portraitBean bean = null;
        GameDataManager.Instance.t_head_portraitContainer.getMap().TryGetValue(id, out bean);
        if (bean == null)
        {
            Logger.ExcelErr("找不到头像数据: [" + id + "]");
        }
        return bean;
    }
	public static t_skinBean getSkinBean(int id){
		
		t_skinBean bean = null;
		GameDataManager.Instance.t_skinContainer.getMap().TryGetValue(id, out bean);
		if (bean == null)
		{
			Logger.ExcelErr("找不到换装表数据: [" + id + "]");
		}
		return bean;
	}
    public static t_itemBean getItemBean(int id)
    {
        t_itemBean bean = null;
        GameDataManager.Instance.t_itemContainer.getMap().TryGetValue(id, out bean);
        if (bean == null)
        {
            Logger.ExcelErr("找不到道具模板数据: [" + id + "]");
        }
        return bean;
    }

    /// <summary>
    /// Uses TryGetValue's bool result instead of a null check, with the same outcome as the getters
    /// above: the found row, or null after logging.
    /// </summary>
    public static t_mapBean getMapBean(int id) {
        t_mapBean tbean = null;
        if (GameDataManager.Instance.t_mapContainer.getMap().TryGetValue(id, out tbean))
        {
            return tbean;
        }
        Logger.ExcelErr("找不到对应的map:"+ id);
        return null;
    }
    public static t_mapObsBean getMapObsBean(int id)
    {
        t_mapObsBean tbean = null;
        if (GameDataManager.Instance.t_mapObsContainer.getMap().TryGetValue(id, out tbean))
        {
            return tbean;
        }
        Logger.ExcelErr("找不到对应的地图障碍物:" + id);
        return null;
    }
    public static t_resourcesBean getResourcesBean(int id) {

        // An id of 0 returns null without logging, so 0 passes quietly as "no resource". Any other
        // missing id is logged.
        if (id == 0)
        {
            return null;
        }
        else {
            t_resourcesBean tbean = null;
            if (GameDataManager.Instance.t_resourcesContainer.getMap().TryGetValue(id, out tbean))
            {
                return tbean;
            }
            Logger.ExcelErr("找不到对应的资源配置:" + id);
        }
        return null;
    }
    /// <summary>
    /// Same lookup as getHeroBean on the hero container; only the miss message differs.
    /// </summary>
    public static t_heroBean getPlayerBean(int id) {
        t_heroBean bean = null;
        GameDataManager.Instance.t_heroContainer.getMap().TryGetValue(id, out bean);
        if (bean == null)
        {
            Logger.ExcelErr("找不到玩家模版数据: [" + id + "]");
        }
        return bean;
    }
    public static t_skillBean getSkillBean(int id) {
        t_skillBean tbean = null;
        if (GameDataManager.Instance.t_skillContainer.getMap().TryGetValue(id, out tbean))
        {
            return tbean;
        }
        Logger.ExcelErr("找不到对应的技能:" + id);
        return null;
    }
    public static t_buffBean getBuffBean(int id) {
        t_buffBean tbean = null;
        if (GameDataManager.Instance.t_buffContainer.getMap().TryGetValue(id, out tbean))
        {
            return tbean;
        }
        Logger.ExcelErr("找不到对应的buff:" + id);
        return null;
    }
    public static t_bombBean getBombBean(int id) {
        t_bombBean tbean = null;
        if (GameDataManager.Instance.t_bombContainer.getMap().TryGetValue(id, out tbean))
        {
            return tbean;
        }
        Logger.ExcelErr("找不到对应的BombB:" + id);
        return null;
    }
    /// <summary>
    /// Takes an already combined key; the two-argument overload below builds that key itself.
    /// </summary>
    public static t_bomb_levelBean getBombLevelBean(int id) {
        t_bomb_levelBean tbean = null;
        if (GameDataManager.Instance.t_bomb_levelContainer.getMap().TryGetValue(id, out tbean))
        {
            return tbean;
        }
        Logger.ExcelErr("找不到对应的炸弹成长表:" + id);
        return null;
    }

    public static t_bomb_levelBean getBombLevelBean(int bombId,int bombLevel)
    {
        // Composite key is bombId times 100 plus bombLevel. For example, bomb 3 at level 5 looks
        // up 305. The logged message shows this combined key, not the two inputs.
        int id = bombId * 100 + bombLevel;
        t_bomb_levelBean tbean = null;
        if (GameDataManager.Instance.t_bomb_levelContainer.getMap().TryGetValue(id, out tbean))
        {
            return tbean;
        }
        Logger.ExcelErr("找不到对应的炸弹成长表:" + id);
        return null;
    }

    public static t_bombUnlockBean getBombUnlockBean(int id) {
        t_bombUnlockBean tbean = null;
        if (GameDataManager.Instance.t_bombUnlockContainer.getMap().TryGetValue(id, out tbean))
        {
            return tbean;
        }
        Logger.ExcelErr("找不到对应的炸弹解锁表:" + id);
        return null;
    }
    public static t_hero_levelBean getHeroLevelBean(int id) {
        t_hero_levelBean tbean = null;
        if (GameDataManager.Instance.t_hero_levelContainer.getMap().TryGetValue(id, out tbean))
        {
            return tbean;
        }
        Logger.ExcelErr("找不到对应的Id:" + id);
        return null;
    }
    /// <summary>
    /// 获取英雄等级表
    /// </summary>
    /// <param name="heroId"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public static t_hero_levelBean getHeroLevelBean(int heroId,int level) {
        // Same composite scheme as the bomb level table: hero 12 at level 7 gives key 1207. The
        // single-key overload then looks it up and logs a miss.
        int id = heroId * 100 + level;
        return getHeroLevelBean(id);

    }
    /// <summary>
    /// 英雄属性表
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static t_attributeBean getattributeBean(int id) {
        t_attributeBean tbean = null;
        if (GameDataManager.Instance.t_attributeContainer.getMap().TryGetValue(id, out tbean))
        {
            return tbean;
        }
        Logger.ExcelErr("找不到对应的Id:" + id);
        return null;
    }
    /// <summary>
    /// 英雄属性格式化
    /// </summary>
    /// <param name="bean"></param>
    /// <returns></returns>
    public static List<String> getArrributeInfo(t_attributeBean bean) {

        // Builds display rows of the form label;+value in a fixed order. A null bean throws
        // NullReferenceException at the first field read.
        List<String> list = new List<String>();
        //NHP
        int temp = bean.t_hp;
        // Each field is added only when greater than zero. Zero and negative values produce no
        // row, and an all-zero bean gives an empty list.
        if (temp > 0)
        {
            list.Add("生命值;+" + temp);
        }
        //Max HP
        temp = bean.t_hp_max;
        if (temp > 0)
        {
            list.Add("最大生命值;+" + temp);
        }
        //Max MP base
        temp = bean.t_mp_base;
        if (temp > 0)
        {
            list.Add("初始能量点数;+" + temp);
        }
        //Max MP
        temp = bean.t_mp_max;
        if (temp > 0)
        {
            list.Add("能量点数上限;+" + temp);
        }
        //MP Rec
        temp = bean.t_mp_recovery;
        if (temp > 0)
        {
            list.Add("能量回复速度;+" + temp);
        }
        //"Move Spd base
        temp = bean.t_speed_base;
        if (temp > 0)
        {
            list.Add("初始移动速度;+" + temp);
        }
        //Mov Spd Max
        temp = bean.t_speed_max;
        if (temp > 0)
        {
            list.Add("移动速度上限;+" + temp);
        }
        //Popo Qty
        temp = bean.t_popocount;
        if (temp > 0)
        {
            list.Add("初始泡泡数量;+" + temp);
        }
        //MaxPop
        temp = bean.t_popocount_max;
        if (temp > 0)
        {
            list.Add("最大泡泡数量;+" + temp);
        }
        //Bot Rag
        temp = bean.t_popo_damage_area;
        if (temp > 0)
        {
            list.Add("泡泡初始爆炸范围;+" + temp);
        }
        //Max Brag
        temp = bean.t_popo_damage_area_max;
        if (temp > 0)
        {
            list.Add("泡泡最大爆炸范围;+" + temp);
        }
        //Crt Chnc
        temp = bean.t_critical_rate;
        if (temp > 0)
        {
            // The value is divided by 100 and shown with one decimal plus a percent sign, so 1250
            // becomes 12.5%. The F1 format follows the current culture, so the decimal separator
            // can be a comma.
            list.Add("戳破暴击几率;+" + (temp/100.0f).ToString("F1") + "%");
        }
        //Crt Dmg
        temp = bean.t_critical_addtion;
        if (temp > 0)
        {
            list.Add("戳破暴击伤害;+" + (temp / 100.0f).ToString("F1") + "%");
        }
        //Bom Atk
        temp = bean.t_boom_attack;
        if (temp > 0)
        {
            list.Add("泡泡爆炸伤害;+" + temp);
        }
        //Tch Atk
        temp = bean.t_touch_attack;
        if (temp > 0)
        {
            list.Add("泡泡戳破伤害;+" + temp);
        }
        //Bom Def
        temp = bean.t_bomb_defence;
        if (temp > 0)
        {
            list.Add("泡泡爆炸防御;+" + temp);
        }
        //Tch Def
        temp = bean.t_touch_defence;
        if (temp > 0)
        {
            list.Add("泡泡戳破防御;+" + temp);
        }
        //被困时间
        temp = bean.t_bomb_luck;
        if (temp > 0)
        {
            // Divides by 1000 and uses a minus sign instead of a plus, with no percent sign: 2500
            // becomes -2.5.
            list.Add("泡泡被困时间;-" + (temp/1000.0f).ToString("F1"));
        }
        return list;
    }


    /// <summary>
    /// 商城表
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static t_mallBean getMallBean(int id) {

        t_mallBean tbean = null;
        if (GameDataManager.Instance.t_mallContainer.getMap().TryGetValue(id, out tbean))
        {
            return tbean;
        }
        Logger.ExcelErr("找不到对应的商城表:" + id);
        return null;
    }

    /// <summary>
    /// 商城表 背饰
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static t_wingBean getWingBean(int id) {
        t_wingBean tbean = null;
        if (GameDataManager.Instance.t_wingContainer.getMap().TryGetValue(id, out tbean))
        {
            return tbean;
        }
        Logger.ExcelErr("找不到对应的背饰表:" + id);
        return null;
    }
    /// <summary>
    /// 商城表 装饰
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static t_decorateBean getDecorateBean(int id) {
        t_decorateBean tbean = null;
        if (GameDataManager.Instance.t_decorateContainer.getMap().TryGetValue(id, out tbean))
        {
            return tbean;
        }
        Logger.ExcelErr("找不到对应的装饰表:" + id);
        return null;
    }

    /// <summary>
    /// 天梯表
    /// </summary>
    /// <param name="value">天梯值</param>
    /// <returns></returns>
    public static t_ladderBean getladderBean(int value)
    {
        // Finds the tier containing value by scanning the ladder list in order, with both bounds
        // inclusive. The first matching row wins, so overlapping ranges resolve to the earlier
        // row. With tiers 0 to 999 and 1000 to 1999, a value of 1000 picks the second. If nothing
        // matches, it logs and returns null.
        var temps = GameDataManager.Instance.t_ladderContainer.getList();
        foreach (var temp in temps)
        {
            if (value >= temp.t_start_rankvalue && value <= temp.t_end_rankvalue)
            {
                return temp;
            }
        }
        Logger.ExcelErr("找不到对应的天梯表:" + value);
        return null;
    }

    public static t_rankBean getRankBean(int id)
    {
        t_rankBean tbean = null;
        if (GameDataManager.Instance.t_rankContainer.getMap().TryGetValue(id, out tbean))
        {
            return tbean;
        }
        Logger.ExcelErr("找不到对应的排行榜表:" + id);
        return null;
    }

    public static t_matchBean getMacthBean(int macthId)
    {
        t_matchBean bean = null;
        if (GameDataManager.Instance.t_matchContainer.getMap().TryGetValue(macthId, out bean))
        {
            return bean;
        }
        Logger.ExcelErr("找不到对应的匹配表:" + macthId);
        return null;
    }
    public static t_runeBean getRuneBean(int runeId)
    {
        t_runeBean tbean = null;
        if (GameDataManager.Instance.t_runeContainer.getMap().TryGetValue(runeId, out tbean))
        {
            return tbean;
        }
        Logger.ExcelErr("找不到对应的铭文表:" + runeId);
        return null;
    }
    public static t_RuneUnlockBean getRuneUnlock(int id)
    {

        t_RuneUnlockBean bean = null;
        // TryGetValue leaves bean null on a miss, so the negated check logs and the null still
        // reaches the caller.
        if (!GameDataManager.Instance.t_RuneUnlockContainer.getMap().TryGetValue(id, out bean))
        {
            Logger.ExcelErr("找不到对应的铭文解锁表:" + id);
        }
        return bean;
    }

    public static t_taskBean getTaskBean(int id)
    {
        t_taskBean bean = null;
        if (!GameDataManager.Instance.t_taskContainer.getMap().TryGetValue(id, out bean))
        {
            Logger.ExcelErr("找不到对应的任务表:" + id);
        }
        return bean;
    }
    /// <summary>
    /// Filters the task list by t_mainType into a new list, in list order. The list is empty when
    /// nothing matches, and adding or removing entries does not alter the container.
    /// </summary>
    public static System.Collections.Generic.List<t_taskBean> getTaskBeans(int type)
    {
        var beans = GameDataManager.Instance.t_taskContainer.getList();
        List<t_taskBean> list = new List<t_taskBean>();
        foreach (var bean in beans)
        {
            if (bean.t_mainType == type)
            {
                list.Add(bean);
            }
        }
        return list;

    }
    public static t_signinBean getSignBean(int id)
    {
        t_signinBean bean = null;
        GameDataManager.Instance.t_signinContainer.getMap().TryGetValue(id, out bean);
        if (bean == null)
        {
            Logger.ExcelErr("找不到对应的每日签到表:" + id);
        }
        return bean;
    }
    public static t_signinboxBean getSignBoxBean(int id)
    {
        t_signinboxBean bean = null;
        GameDataManager.Instance.t_signinboxContainer.getMap().TryGetValue(id, out bean);
        if (bean == null)
        {
            Logger.ExcelErr("找不到对应的累计签到表:" + id);
        }
        return bean;
    }
    public static t_newuersigninBean getNewuserSigninBean(int id)
    {
        t_newuersigninBean bean = null;
        GameDataManager.Instance.t_newuersigninContainer.getMap().TryGetValue(id, out bean);
        if (bean == null)
        {
            Logger.ExcelErr("找不到对应的新手签到表:" + id);
        }
        return bean;
    }
    /// <summary>
    /// Returns null on a miss without logging, unlike the other single-key getters, which report
    /// misses.
    /// </summary>
    public static t_ChallengeBean getChallengeBean(int id)
    {
        t_ChallengeBean bean = null;
        GameDataManager.Instance.t_ChallengeContainer.getMap().TryGetValue(id, out bean);
        return bean;
    }
    public static t_cardBean getVipCardBean(int id)
    {
        t_cardBean bean = null;
        GameDataManager.Instance.t_cardContainer.getMap().TryGetValue(id, out bean);
        if (bean == null)
        {
            Logger.ExcelErr("找不到对应的贵宾卡表:" + id);
        }
        return bean;
    }

    public static t_boxBean getBoxBean(int id)
    {
        t_boxBean bean = null;
        GameDataManager.Instance.t_boxContainer.getMap().TryGetValue(id, out bean);
        if (bean == null)
        {
            Logger.ExcelErr("找不到对应的宝箱表:" + id);
        }
        return bean;
    }

    /// <summary>
    /// Keyed directly by the level number, so level 10 looks up key 10.
    /// </summary>
    public static t_user_levelBean getUserLevelBean(int level)
    {
        t_user_levelBean bean = null;
        GameDataManager.Instance.t_user_levelContainer.getMap().TryGetValue(level, out bean);
        if (bean == null)
        {
            Logger.ExcelErr("找不到对应的等级表:" + level);
        }
        return bean;
    }
    /// <summary>
    /// 好友邀请获得道具表
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static t_friendinviteBean getFriendInviteBean(int id)
    {
        t_friendinviteBean bean = null;
        GameDataManager.Instance.t_friendinviteContainer.getMap().TryGetValue(id, out bean);
        if (bean == null)
        {
            Logger.ExcelErr("找不到对应的好友邀请奖励表:" + id);
        }
        return bean;
    }
    /// <summary>
    /// Scans the invite list and keeps rows whose t_type equals type, in list order. The result is
    /// a new list, empty when none match, and nothing is logged.
    /// </summary>
    public static List<t_friendinviteBean> getFriendInviteListByType(int type)
    {
        List<t_friendinviteBean> list = new List<t_friendinviteBean>();
        foreach (var bean in GameDataManager.Instance.t_friendinviteContainer.getList())
        {
            if (bean.t_type == type)
            {
                list.Add(bean);
            }
        }
        return list;
    }
    public static t_voiceBean getVoiceBean(int id)
    {
        t_voiceBean bean = null;
        GameDataManager.Instance.t_voiceContainer.getMap().TryGetValue(id, out bean);
        if (bean == null)
        {
            Logger.ExcelErr("找不到对应的音效表:" + id);
        }
        return bean;
    }
	public static t_exchangeBean getExchangBean(int id){
		t_exchangeBean bean = null;
		GameDataManager.Instance.t_exchangeContainer.getMap().TryGetValue (id, out bean);
		if (bean == null) {
			Logger.ExcelErr("找不到对应的兑换表:" + id);
		}
		return bean;
	}
    public static bool getSwitch(int id)
    {
        t_switchBean bean = null;
        GameDataManager.Instance.t_switchContainer.getMap().TryGetValue(id, out bean);
        if (bean == null)
        {
            Logger.ExcelErr("找不到对应的开关表:" + id);
            return false;
        }
        // Reduces the row to a bool: true only when t_switch_control is exactly 1, so 0, 2 or any
        // other value reads as off. A missing row also gives false, after logging.
        return (bean.t_switch_control == 1) ? true : false;
    }
    /// <summary>
    /// Returns the whole switch row for fields beyond t_switch_control. A miss logs the same
    /// message as getSwitch and returns null instead of false.
    /// </summary>
    public static t_switchBean getSwitchBean(int id) {
        t_switchBean bean = null;
        GameDataManager.Instance.t_switchContainer.getMap().TryGetValue(id, out bean);
        if (bean == null)
        {
            Logger.ExcelErr("找不到对应的开关表:" + id);
        }
        return bean;
    }

    public static t_coinmallBean getCoinmallBean(int id) {

        t_coinmallBean coinmallBean = null;
        // Same map lookup as the getters above; on a miss it logs and returns null.
        GameDataManager.Instance.t_coinmallContainer.getMap().TryGetValue(id,out coinmallBean);
        if (coinmallBean == null)
        {
            Logger.ExcelErr("找不到对应的货币表:" + id);
        }
        return coinmallBean;
    }
    public static t_talkingdataBean getTDBean(int id)
    {
        t_talkingdataBean bean = null;
        GameDataManager.Instance.t_talkingdataContainer.getMap().TryGetValue(id, out bean);
        if (bean == null)
        {
            Logger.ExcelErr("找不到对应的TD自定义表:" + id);
        }
        return bean;
    }

    /// <summary>
    /// Follows the common pattern: the row for id, or null after logging a miss.
    /// </summary>
    public static t_channelBean getChannelBean(int id)
    {
        t_channelBean bean = null;
        GameDataManager.Instance.t_channelContainer.getMap().TryGetValue(id, out bean);
        if (bean == null)
        {
            Logger.ExcelErr("找不到对应的渠道表:" + id);
        }
        return bean;
    }

}
