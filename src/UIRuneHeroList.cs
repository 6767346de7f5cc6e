using System;
using System.Collections.Generic;
using Data.Beans;

/// <summary>
/// Bottom hero strip of the rune screen: one head for each hero the player owns; choosing one
/// (or the one asked for at start) tells the window its hero id.
/// </summary>
public class UIRuneHeroList : UIInterfaceItem
{
    UIInterface ins_hero;
    List<UIInterface> heads = new List<UIInterface>();
    List<int> heroIds = new List<int>();
    Action<int> onSelect;
    int curHeroId;

    public UIRuneHeroList(UIInterface ins, BaseWindow window) : base(ins, window)
    {
        ins_hero = getComponent<UIInterface>("ins_hero");
        ins_hero.gameObject.SetActive(false);
    }

    public void AddEvent(Action<int> onSelect)
    {
        this.onSelect = onSelect;
    }

    /// <summary>
    /// param: the hero to show first; 0 or a hero not owned means the first owned hero.
    /// </summary>
    public override void Init(object param = null)
    {
        heroIds.Clear();
        foreach (KeyValuePair<int, t_heroBean> pair in BeanFactory.GetBeanDataManager().t_heroContainer.getMap())
        {
            if (!PlayerInfo.Singleton.playerHero.HasHero(pair.Key))
            {
                continue;
            }
            if (heroIds.Count >= heads.Count)
            {
                UIInterface copy = UnityEngine.Object.Instantiate(ins_hero);
                copy.transform.setParentReset(ins_hero.transform);
                heads.Add(copy);
            }
            UIInterface head = heads[heroIds.Count];
            int heroId = pair.Key;
            head.gameObject.SetActive(true);
            head.setImage("img_head", pair.Value.t_avatar);
            head.setText("txt_name", pair.Value.t_name);
            UIInterface.addButtonListener(head.getComponent<UnityEngine.UI.Button>("btn_hero"), () => Select(heroId), true);
            heroIds.Add(heroId);
        }
        for (int i = heroIds.Count; i < heads.Count; i++)
        {
            heads[i].gameObject.SetActive(false);
        }
        int first = param is int ? (int)param : 0;
        if (!heroIds.Contains(first))
        {
            first = heroIds.Count > 0 ? heroIds[0] : 0;
        }
        curHeroId = -1;
        if (heroIds.Count > 0)
        {
            Select(first);
        }
    }

    void Select(int heroId)
    {
        if (heroId == curHeroId)
        {
            return;
        }
        curHeroId = heroId;
        for (int i = 0; i < heroIds.Count; i++)
        {
            heads[i].getGameobject("obj_select").SetActive(heroIds[i] == heroId);
        }
        if (onSelect != null)
        {
            onSelect(heroId);
        }
    }
}
