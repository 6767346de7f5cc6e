using System.Collections;
using System.Collections.Generic;
using Data.Beans;

/// <summary>
/// The player's heroes as the server reports them (ResUpdateHeroLevelInfo). Every hero carries the
/// first bomb of t_bomb at level 1. Before any report, the first hero of t_hero at level 1 stands in
/// as the player's first hero. A hero's default skin (its first) is owned with the hero; the other
/// skins owned and the popo (bomb) levels are those the server reports (ResHeroSkinInfo,
/// ResPopoLevelInfo, ResPopoLevelUp); a bomb it has not reported is at level 1.
/// </summary>
public class PlayerHero
{
    private List<HeroData> mHeros = new List<HeroData>();
    private List<int> mSkins = new List<int>();
    private Dictionary<int, int> mPopoLevels = new Dictionary<int, int>();

    public void UpdateHeroLevel(int heroId, int level, int exp)
    {
        HeroData hero = GetHeroInfo(heroId);
        if (hero == null)
        {
            hero = create(heroId);
            mHeros.Add(hero);
        }
        hero.level = level;
        hero.exp = exp;
    }

    public HeroData GetHeroInfo(int heroId)
    {
        return mHeros.Find(h => h.heroId == heroId);
    }

    public HeroData GetFristHeroInfo()
    {
        if (mHeros.Count > 0)
            return mHeros[0];
        foreach (int heroId in GameDataManager.Instance.t_heroContainer.getMap().Keys)
        {
            HeroData hero = create(heroId);
            hero.level = 1;
            return hero;
        }
        return null;
    }

    /// <summary>
    /// "error" true for a hero the player does not have; otherwise "level" and "exp".
    /// </summary>
    public Hashtable GetHeroLevelInfo(int heroId)
    {
        Hashtable hash = new Hashtable();
        HeroData hero = GetHeroInfo(heroId);
        hash.Add("error", hero == null);
        if (hero != null)
        {
            hash.Add("level", hero.level);
            hash.Add("exp", hero.exp);
        }
        return hash;
    }

    public bool HasHero(int heroId)
    {
        return GetHeroInfo(heroId) != null;
    }

    public bool HasHeroSkin(int skinId)
    {
        t_skinBean skin = BeanFactory.getSkinBean(skinId);
        return skin != null && (mSkins.Contains(skinId) || HasHero(skin.t_heroId) && HeroSkinTools.GetHeroNormalSkinId(skin.t_heroId) == skinId);
    }

    public void SetHeroSkins(List<int> skinIds)
    {
        mSkins = new List<int>(skinIds);
    }

    public bool HasDecorate(int decorateId)
    {
        return mHeros.Exists(h => h.decorate != null && h.decorate.bean.t_id == decorateId);
    }

    public bool HasWing(int wingId)
    {
        return mHeros.Exists(h => h.wing != null && h.wing.bean.t_id == wingId);
    }

    public int GetPopoLevel(int bombId)
    {
        int level;
        if (mPopoLevels.TryGetValue(bombId, out level))
            return level;
        return 1;
    }

    public void SetPopoLevel(int bombId, int level)
    {
        mPopoLevels[bombId] = level;
    }

    private HeroData create(int heroId)
    {
        HeroData hero = new HeroData();
        hero.heroId = heroId;
        List<t_bombBean> bombs = GameDataManager.Instance.t_bombContainer.getList();
        if (bombs.Count > 0)
            hero.bomb = new HeroItem<t_bombBean>(bombs[0]);
        return hero;
    }
}
