/*
 * Holds per-player rune state: owned rune counts, each hero's rune page, and how many times each
 * rune is equipped. Server updates enter through SetRuneBagData, UpdateRune, AddRunePage and
 * UpdateRunePage, and bagRune is handed to a RuneBag when InitRuneBag runs. RuneUnit models one
 * slot of a page and keeps RuneSystem's equip count in step as runes go on and off.
 * RuneAttributeInfo shows a list of attribute lines using a pool of cloned rows.
 */
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class RuneSystem : SingletonTemplate<RuneSystem>
{
    // 等级开放和符文格子数
    public const int LEVEL = 5;
    
    // 属性类型
    public const int TYPE = 3;
    
    // 每页符文格子数
    public const int UNITCOUNT = 5;
    
    // 每个英雄的符文
    private Dictionary<int, RunePage> heroRunePage;
    // 拥有的符文
    private Dictionary<int, int> bagRune;
    // 穿戴的符文 用于限制
    private Dictionary<int, int> dressUpRuneMap;

    /// <summary>
    /// Builds a copy of the rune unlock table sorted by unLockLevel ascending, exposed as
    /// levelUnlockSort; List.Sort is not stable, so entries with equal levels have no fixed order.
    /// </summary>
    public RuneSystem()
    {
        dressUpRuneMap = new Dictionary<int, int>();
        heroRunePage = new Dictionary<int, RunePage>();
        bagRune = new Dictionary<int, int>();
        var runeUnlockBeans = BeanFactory.GetBeanDataManager().t_RuneUnlockContainer.getList();
        levelUnlockSort = new List<t_RuneUnlockBean>();
        levelUnlockSort.AddRange(runeUnlockBeans.ToArray());
        levelUnlockSort.Sort((t_RuneUnlockBean b1, t_RuneUnlockBean b2) =>
        {
            return b1.unLockLevel.CompareTo(b2.unLockLevel);
        });
    }
    
    public RuneBag Bag { get; private set; }
    public List<t_RuneUnlockBean> levelUnlockSort { get; private set; }
    
    public void SetRuneBagData(List<Com.Proto.RuneInfo> runes)
    {
        //有重复ID就覆盖，添加进背包
        foreach (Com.Proto.RuneInfo info in runes)
        {
            // Counts are stored as given, including zero, unlike UpdateRune, which removes
            // zero-count entries.
            bagRune[info.runeId] = info.count;
        }
    }
    
    public void InitRuneBag()
    {
        // Call after SetRuneBagData. Bag is null until this runs, and ClearRuneBag needs it to be
        // set.
        Bag = new RuneBag(bagRune);
    }
    
    public void ClearRuneBag()
    {
        Bag.Clear();
        Bag = null;
    }
    
    public RunePage GetRunePage(int heroId)
    {
        RunePage rp = null;
        // Returns null for a hero with no page; the update methods below treat that as nothing to
        // do.
        heroRunePage.TryGetValue(heroId, out rp);
        return rp;
    }
    
    public RunePage AddRunePage(int heroId, List<Com.Proto.HeroInfo.SuneObj> runes)
    {
        RunePage runePage = new RunePage(heroId, runes);
        // A second call for the same hero replaces the earlier page.
        heroRunePage[heroId] = runePage;
        return runePage;
    }
    
    public void UpdateRune(List<Com.Proto.RuneInfo> infos)
    {     
        //有重复ID就覆盖，添加进背包
        foreach (Com.Proto.RuneInfo info in infos)
        {
            // A count of zero removes the rune. The same list is then passed to Bag, so an
            // existing bag stays in step with bagRune.
            if (info.count == 0)
            {
                bagRune.Remove(info.runeId);
            }
            else
            {
                bagRune[info.runeId] = info.count;
            }
        }
        if (Bag != null)
        {
            Bag.UpdateRune(infos);
        }
    }
    
    public void UpdateRunePage(int heroId, Dictionary<int, int> holes)
    {
        RunePage rp = GetRunePage(heroId);
        if (rp == null)
        {
            return;
        }
        rp.UpdateRunePage(holes);
    }
    
    public void UnlockRuneUnit(int heroId, int unitId)
    {
        RunePage rp = GetRunePage(heroId);
        if (rp == null)
        {
            return;
        }
        rp.UnlockRuneUnit(unitId);
    }
    
    /// <summary>
    /// Counts equips per rune id. Example: equipping rune 5 in two slots gives 2; calling
    /// RemoveDressUpRune once leaves 1, and a second call drops the key, after which GetDressUpRune
    /// returns 0.
    /// </summary>
    public void AddDressUpRune(int id)
    {
        if (dressUpRuneMap.ContainsKey(id))
        {
            dressUpRuneMap[id] += 1;
        } 
        else
        {
            dressUpRuneMap.Add(id, 1);
        }
    }
    
    public void RemoveDressUpRune(int id)
    {
        // Removing an id that was never added is ignored.
        if (!dressUpRuneMap.ContainsKey(id))
        {
            return;
        }
        int num = dressUpRuneMap[id];
        num -= 1;
        if (num <= 0)
        {
            dressUpRuneMap.Remove(id);
        }
        else
        {
            dressUpRuneMap[id] = num;
        }
    }
    
    public int GetDressUpRune(int id)
    {
        if (!dressUpRuneMap.ContainsKey(id))
        {
            return 0;
        }
        return dressUpRuneMap[id];
    }
}

public class RuneUnit
{
    /// <summary>
    /// Builds a locked, empty slot from its unlock table row.
    /// </summary>
    public RuneUnit(t_RuneUnlockBean bean)
    {
        isUnlock = false;
        this.bean = bean;  
    }
    
    /// <summary>
    /// Builds an unlocked slot from server data: the unlock row is looked up by holeId, and the
    /// rune, if any, is equipped through AddRune, which also raises RuneSystem's equip count.
    /// </summary>
    public RuneUnit(Com.Proto.HeroInfo.SuneObj rune)
    {
        if (bean == null)
        {
            bean = BeanFactory.getRuneUnlock(rune.holeId);
        }
        isUnlock = true;
        AddRune(rune.suneId);
    }
    
    public bool isUnlock { get; private set; }
    public t_RuneUnlockBean bean { get; private set; }  //后台表中对应的bean
    public t_runeBean runeBean { get; private set; }
    public t_attributeBean attributeBean { get; private set; }
    public bool showGoldUnlock = false;
    public bool showLevelUnlock = false;
    public bool HasRune
    {
        get
        {
            return runeBean != null;
        }
    }
    
    public void UnloadRune()
    {
        // Only a slot that actually holds a rune lowers the equip count.
        if (runeBean != null)
        {
            RuneSystem.Singleton.RemoveDressUpRune(runeBean.t_id);
        }
        runeBean = null;
        attributeBean = null;
    }
    
    /// <summary>
    /// A runeId of 0 means an empty slot and changes nothing. An unknown id leaves runeBean null
    /// and the count untouched. The rune already in the slot is not released here, so replacing a
    /// rune goes through UnloadRune first to keep RuneSystem's count matched.
    /// </summary>
    public void AddRune(int runeId)
    {
        if (runeId == 0)
        {
            return;
        }
        runeBean = BeanFactory.getRuneBean(runeId);
        if (runeBean == null)
            return;
        RuneSystem.Singleton.AddDressUpRune(runeId);
        attributeBean = BeanFactory.getattributeBean(runeBean.t_porperty);
    }
    
    public void Unlock()
    {
        isUnlock = true;
    }
}
public class RuneAttributeInfo
{
    private UIInterface ins_attItem;
    private List<UIRunePageInfoItem> items;

    public RuneAttributeInfo(UIInterface ins)
    {
        ins_attItem = ins;
        ins.gameObject.SetActive(false);
        items = new List<UIRunePageInfoItem>();
    }

    /// <summary>
    /// Hides every pooled row, then shows and refills rows in order, cloning new ones only when the
    /// list is longer than the pool. Example: with 2 pooled rows and 3 names, rows 0 and 1 are
    /// reused and a third is created; an empty list leaves all rows hidden.
    /// </summary>
    public void SetInfo(List<string> attList)
    {
        foreach (UIRunePageInfoItem item in items)
        {
            item.Hide();
        }
        int index = 0;
        foreach (string name in attList)
        {
            if (index < items.Count)
            {
                items[index].Show();
                items[index].Init(name);
            }
            else
            {
                items.Add(CreateItem(name));
            }
            ++index;
        }

    }
    
    public void SetInfo(t_attributeBean bean)
    {
        // A null bean clears the panel by passing an empty list.
        if(bean == null)
        {
            SetInfo(new List<string>());
            return;
        }
        List<string> attList = BeanFactory.getArrributeInfo(bean);
        SetInfo(attList);
    }

    public void SetInfo(int attId)
    {
        t_attributeBean bean = BeanFactory.getattributeBean(attId);
        SetInfo(bean);
    }

    private UIRunePageInfoItem CreateItem(string attText)
    {
        // Clones the hidden template row.
        UIInterface ins = UnityEngine.Object.Instantiate(ins_attItem);
        // Placed beside the template.
        ins.transform.setParentReset(ins_attItem.transform);
        UIRunePageInfoItem item = new UIRunePageInfoItem(ins);
        item.Init(attText);
        return item;
    }
    
    public void Show()
    {
        // Show and Hide act on the template's parent, so they toggle the whole attribute panel
        // rather than single rows.
        GameObject go = ins_attItem.transform.parent.gameObject;
        if (!go.activeSelf)
        {
            go.SetActive(true);
        }
    }
    
    public void Hide()
    {
        GameObject go = ins_attItem.transform.parent.gameObject;
        if (go.activeSelf)
        {
            go.SetActive(false);
        }
    }
}
