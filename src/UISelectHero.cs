using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

/// <summary>
/// Hero and skin picker of the ready screen. The hero list holds every hero the player can use
/// (PlayerHero has data for it; not owned means on trial); the skin list holds the chosen hero's
/// default skin and the skins the player owns. A click sends the choice through the window;
/// SelectHero only shows the choice the server reports.
/// </summary>
public class UISelectHero
{
    UIInterface mInterface;
    WindowReadyScreen window;
    SampleContainer heroContainer;
    SampleContainer skinContainer;
    GameObject cel_hero;
    GameObject cel_skin;
    List<SampleCell> heroCells = new List<SampleCell>();
    List<SampleCell> skinCells = new List<SampleCell>();
    XProperty<CellHeroListItem> onSelectHero = new XProperty<CellHeroListItem>();
    XProperty<CellSkinListItem> onSelectSkin = new XProperty<CellSkinListItem>();
    int curHeroId;
    int curSkinId;

    public void Init(UIInterface ins, BaseWindow window)
    {
        mInterface = ins;
        this.window = window as WindowReadyScreen;
        heroContainer = ins.getComponent<SampleContainer>("com_heroList");
        skinContainer = ins.getComponent<SampleContainer>("com_skinList");
        cel_hero = ins.getGameobject("cel_hero");
        cel_skin = ins.getGameobject("cel_skin");
        cel_hero.SetActive(false);
        cel_skin.SetActive(false);
        onSelectHero.addListener(OnSelectHero);
        onSelectSkin.addListener(OnSelectSkin);
        ShowHeroList();
    }

    void ShowHeroList()
    {
        PlayerHero playerHero = PlayerInfo.Singleton.playerHero;
        heroCells = new List<SampleCell>();
        foreach (KeyValuePair<int, t_heroBean> pair in BeanFactory.GetBeanDataManager().t_heroContainer.getMap())
        {
            HeroData heroData = playerHero.GetHeroInfo(pair.Key);
            if (heroData == null)
            {
                continue;
            }
            ReadyCellHeroData data = new ReadyCellHeroData();
            data.heroId = pair.Key;
            data.bean = pair.Value;
            data.heroData = heroData;
            data.isProbation = !playerHero.HasHero(pair.Key);
            heroCells.Add(SampleCell.create<CellHeroListItem>(cel_hero, window, null, data, onSelectHero));
        }
        heroContainer.setDatas(heroCells);
        heroContainer.display();
        ShowSelected();
    }

    void ShowSkinList(int heroId)
    {
        skinCells = new List<SampleCell>();
        int[] skins = HeroSkinTools.GetHeroSkinList(heroId);
        bool probation = IsProbation(heroId);
        if (skins != null)
        {
            for (int i = 0; i < skins.Length; i++)
            {
                // The first skin of the table is the hero's default one, which comes with it.
                if (i > 0 && !PlayerInfo.Singleton.playerHero.HasHeroSkin(skins[i]))
                {
                    continue;
                }
                t_skinBean bean = BeanFactory.getSkinBean(skins[i]);
                if (bean == null)
                {
                    continue;
                }
                ReadyCellSkinData data = new ReadyCellSkinData();
                data.skinId = skins[i];
                data.bean = bean;
                data.isProbation = probation;
                skinCells.Add(SampleCell.create<CellSkinListItem>(cel_skin, window, null, data, onSelectSkin));
            }
        }
        skinContainer.setDatas(skinCells);
        skinContainer.display();
        ShowSelected();
    }

    bool IsProbation(int heroId)
    {
        foreach (SampleCell cell in heroCells)
        {
            ReadyCellHeroData data = cell.mDatas[0] as ReadyCellHeroData;
            if (data.heroId == heroId)
            {
                return data.isProbation;
            }
        }
        return false;
    }

    void ShowSelected()
    {
        foreach (SampleCell cell in heroCells)
        {
            CellHeroListItem ui = cell.GetCellUI<CellHeroListItem>();
            if (ui == null)
            {
                continue;
            }
            if (ui.readyCellHeroData.heroId == curHeroId)
                ui.Selected();
            else
                ui.CancelSelect();
        }
        foreach (SampleCell cell in skinCells)
        {
            CellSkinListItem ui = cell.GetCellUI<CellSkinListItem>();
            if (ui == null)
            {
                continue;
            }
            if (ui.readyCellSkinData.skinId == curSkinId)
                ui.Selected();
            else
                ui.CancelSelect();
        }
    }

    /// <summary>
    /// Shows the hero and skin the server has for the player, without sending anything.
    /// </summary>
    public void SelectHero(int heroId, int skinId)
    {
        curSkinId = skinId;
        if (curHeroId != heroId)
        {
            curHeroId = heroId;
            ShowSkinList(heroId);
        }
        else
        {
            ShowSelected();
        }
    }

    /// <summary>
    /// The player's heroes changed: the lists are made again, keeping the choice.
    /// </summary>
    public void OnHeroChange(Hashtable h)
    {
        ShowHeroList();
        ShowSkinList(curHeroId);
    }

    void OnSelectHero(CellHeroListItem cell)
    {
        // Cleared so that a later click on the same cell is seen again.
        onSelectHero.clearProperty();
        if (cell.readyCellHeroData.heroId == curHeroId)
        {
            return;
        }
        window.playUIAudio(UIResConfigType.Sound_Choose);
        int heroId = cell.readyCellHeroData.heroId;
        SelectHero(heroId, HeroSkinTools.GetHeroNormalSkinId(heroId));
        window.SetSelfSelectHero(curHeroId, curSkinId);
    }

    void OnSelectSkin(CellSkinListItem cell)
    {
        onSelectSkin.clearProperty();
        if (cell.readyCellSkinData.skinId == curSkinId)
        {
            return;
        }
        window.playUIAudio(UIResConfigType.Sound_Choose);
        curSkinId = cell.readyCellSkinData.skinId;
        ShowSelected();
        window.SetSelfSelectHero(curHeroId, curSkinId);
    }
}
