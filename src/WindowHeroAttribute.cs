/*
 * Builds one cell per key of the t_hero table on each show and selects the first key. Selecting a
 * hero, on opening or by a cell click, writes its name and level and hands MacthHeroAttribute the
 * attribute ids of its level row and its normal skin. Heroes the player does not own are shown at
 * level 1.
 */
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Heroes (full scene): every hero of t_hero, locked when the player lacks it; the selected hero's
/// name, level and attributes (its level row plus its default skin, as the ready screen sums them).
/// </summary>
public class WindowHeroAttribute : BaseUIWindow
{
    SampleContainer mContainerHero;
    GameObject mCellHero;
    Text mTxtName;
    Text mTxtLevel;
    MacthHeroAttribute mAttribute;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainerHero = getComponent<SampleContainer>(0);
        mCellHero = getGameobject(1);
        mTxtName = getComponent<Text>(2);
        mTxtLevel = getComponent<Text>(3);
        mAttribute = new MacthHeroAttribute(getComponent<UIInterface>(4));
        mCellHero.SetActive(false);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainerHero = null;
        mCellHero = null;
        mTxtName = null;
        mTxtLevel = null;
        mAttribute = null;
    }

    protected override void onShow()
    {
        base.onShow();
        openPlayerPropertyWindow();
        List<SampleCell> cells = new List<SampleCell>();
        // 0 marks that no key has been taken yet, and the first key the map enumerates becomes the
        // selected hero.
        int first = 0;
        foreach (int heroId in GameDataManager.Instance.t_heroContainer.getMap().Keys)
        {
            if (first == 0)
                first = heroId;
            cells.Add(SampleCell.create<CellHero>(mCellHero, this, null, heroId));
        }
        mContainerHero.setDatas(cells);
        mContainerHero.display();
        // An empty table leaves the name, level and attributes unset.
        if (first != 0)
            selectHero(first);
    }

    void selectHero(int heroId)
    {
        t_heroBean bean = BeanFactory.getHeroBean(heroId);
        if (bean == null)
            return;
        int level = getLevel(heroId);
        setText(mTxtName, bean.t_name);
        // Language entry 1050 is used as a format string with the level as its only argument.
        setText(mTxtLevel, string.Format(BeanFactory.getLanguageContent(1050), level));
        // The list holds up to two ids: the level row's attribute id first, then the skin's. A
        // missing bean just leaves its id out, so a level row without a skin gives one id.
        List<int> ids = new List<int>();
        t_hero_levelBean levelBean = BeanFactory.getHeroLevelBean(heroId, level);
        if (levelBean != null)
            ids.Add(levelBean.t_attributeId);
        t_skinBean skin = BeanFactory.getSkinBean(HeroSkinTools.GetHeroNormalSkinId(heroId));
        if (skin != null)
            ids.Add(skin.t_attributeId);
        mAttribute.SetInfo(ids);
    }

    static int getLevel(int heroId)
    {
        HeroData hero = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetHeroInfo(heroId);
        // A hero the player does not own reads as level 1, so the level-1 row supplies its
        // attributes.
        return hero != null ? hero.level : 1;
    }

    /// <summary>
    /// One hero: head, name, lock mark when not owned; a click shows its attributes.
    /// </summary>
    class CellHero : SampleUICell
    {
        int heroId;

        protected override void addListeners()
        {
            base.addListeners();
            addButtonListener("btnCell", onBtnCellClick);
        }

        protected override void onShow()
        {
            base.onShow();
            // The first data item is the hero id that the window's onShow passed to
            // SampleCell.create.
            heroId = (int)mDatas[0];
            t_heroBean bean = BeanFactory.getHeroBean(heroId);
            setImage("imgHead", bean.t_avatar);
            setText("txtName", bean.t_name);
            setGameobjectActive("objLock", !SingletonTemplate<PlayerInfo>.Singleton.playerHero.HasHero(heroId));
        }

        void onBtnCellClick()
        {
            ((WindowHeroAttribute)baseWindow).selectHero(heroId);
        }
    }
}
