/*
 * Static lookups from hero and skin ids to skin data read through BeanFactory. A hero's skin list
 * is parsed from its semicolon-separated t_skinId field and cached per hero id. The default skin
 * is the first entry of that list, and its model name comes from the skin bean. The per-skin
 * getters return 0 or an empty string when no skin bean is found.
 */
using System.Collections.Generic;

public static class HeroSkinTools
{
    //英雄默认皮肤ID
    public static int GetHeroNormalSkinId(int heroId)
    {
        int[] skinIdList = GetHeroSkinList(heroId);
        if (skinIdList == null || skinIdList.Length == 0)
        {
            // -1 marks a hero with no default skin; GetHeroNormalSkinName checks for it.
            return -1;
        }
        //默认皮肤ID为表中的第一个皮肤
        return skinIdList[0];
    }

    //英雄默认皮肤模型资源名
    public static string GetHeroNormalSkinName(int heroId)
    {
        int heroNormalSkinId = GetHeroNormalSkinId(heroId);
        if (heroNormalSkinId == -1)
        {
            return string.Empty;
        }
        return GetHeroSkinModelName(heroNormalSkinId);
    }

    //皮肤模型资源名
    public static string GetHeroSkinModelName(int skinId)
    {
        var temp = GetSkinConfig(skinId);
        if (temp == null)
            return string.Empty;
        return temp.t_model;
    }

    //静态开始动作
    public static int GetHreoSkinAnimStartId(int skinId)
    {
        var temp = GetSkinConfig(skinId);
        if (temp == null)
            return 0;
        return temp.t_animId;
    }
    public static int GetSkinHeroId(int skinId)
    {
        var temp = GetSkinConfig(skinId);
        if (temp == null)
            return 0;
        return temp.t_heroId;
    }
    //角色待机动作
    public static int GetHeroSkinReadyAnimId(int skinId)
    {
        var temp = GetSkinConfig(skinId);
        if (temp == null)
            return 0;
        return temp.t_readyAnimId;
    }
    //角色入场动作
    public static int GetHeroSkinShowAnimId(int skinId)
    {
        var temp = GetSkinConfig(skinId);
        if (temp == null)
            return 0;
        return temp.t_showAnimId;
    }

    //获得赢的动作
    public static int GetHreoSkinAnimWinId(int skinId)
    {
        var temp = GetSkinConfig(skinId);
        if (temp == null)
            return 0;
        return temp.t_winAnimId;
    }

    //获得输的动作
    public static int GetHreoSkinAnimLoseId(int skinId)
    {
        var temp = GetSkinConfig(skinId);
        if (temp == null)
            return 0;
        return temp.t_loseAnimid;
    }

    //英雄皮肤列表
    static Dictionary<int, int[]> heroSkinList = new Dictionary<int, int[]>();
    public static int[] GetHeroSkinList(int heroId)
    {
        if (heroSkinList.ContainsKey(heroId))
        {
            return heroSkinList[heroId];
        }

        var temp = BeanFactory.getHeroBean(heroId);
        if(temp == null)
        {
            // A missing hero bean is not cached, so the next call queries BeanFactory again.
            return null;
        }
        var result = temp.t_skinId.splitToIntArray(';');
        // Later calls return this same array instance, so callers must not modify it.
        heroSkinList.Add(heroId, result);
        return result;
    }

    /// <summary>
    /// 获得皮肤表的静态数据
    /// </summary>
    /// <param name="skinId"></param>
    /// <returns></returns>
    static Data.Beans.t_skinBean GetSkinConfig(int skinId)
    {
        return BeanFactory.getSkinBean(skinId);
    }
}
