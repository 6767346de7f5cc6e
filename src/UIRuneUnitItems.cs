/*
 * Builds one slot view for each unit of a hero's rune page, reusing earlier copies and hiding
 * spares, and keeps at most one slot selected. A click goes from a slot to its owner, which
 * selects the slot only if it is unlocked and then hands the unit to the callback set by AddEvent.
 * Update and unlock calls redraw slots only when they concern the page currently shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The rune slots of one hero's page: a copy of the slot template for each slot, showing its rune,
/// its lock and whether it can be unlocked now. A click on an unlocked slot selects it; every click
/// is passed on to the window.
/// </summary>
public class UIRuneUnitItems : UIInterfaceItem
{
    /// <summary>
    /// One slot on screen.
    /// </summary>
    public class RuneUnitItem : UIInterfaceItem
    {
        public RuneUnit unit { get; private set; }
        UIRuneUnitItems owner;

        public RuneUnitItem(UIInterface ins, UIRuneUnitItems owner) : base(ins)
        {
            this.owner = owner;
            addButtonListener("btn_unit", OnClick);
        }

        public override void Init(object param = null)
        {
            // param must be a RuneUnit, since the lines below read it without a null check.
            unit = param as RuneUnit;
            SetActive(true);
            // The owner looks the background up by slot id in its current page, so the owner's
            // page must be set before this runs.
            setImage("img_bg", owner.GetUnitActiveBg(unit.bean.id));
            setGameobjectActive("img_icon", unit.HasRune);
            if (unit.HasRune)
            {
                setImage("img_icon", unit.runeBean.t_icon1);
            }
            setGameobjectActive("obj_lock", !unit.isUnlock);
            setGameobjectActive("obj_goldUnlock", unit.showGoldUnlock);
            setGameobjectActive("obj_levelUnlock", unit.showLevelUnlock);
        }

        public void SetSelect(bool select)
        {
            setGameobjectActive("obj_select", select);
        }

        void OnClick()
        {
            owner.OnClickItem(this);
        }
    }

    public RunePage page { get; private set; }
    public List<RuneUnitItem> runeItemList { get; private set; }
    public RuneUnitItem curSelectUnit { get; private set; }

    UIInterface ins_unit;
    Action<RuneUnit> onClick;

    public UIRuneUnitItems(UIInterface ins) : base(ins)
    {
        runeItemList = new List<RuneUnitItem>();
        ins_unit = getComponent<UIInterface>("ins_unit");
        ins_unit.gameObject.SetActive(false);
    }

    public void AddEvent(Action<RuneUnit> onClick)
    {
        this.onClick = onClick;
    }

    public override void Init(object param = null)
    {
        // A hero without a page gets one created from an empty rune list before the slots are
        // built.
        int heroId = (int)param;
        page = RuneSystem.Singleton.GetRunePage(heroId);
        if (page == null)
        {
            page = RuneSystem.Singleton.AddRunePage(heroId, new List<Com.Proto.HeroInfo.SuneObj>());
        }
        // Clearing the selection first stops a highlight from carrying over to the same slot index
        // on another hero's page.
        SelectItem(null);
        for (int i = 0; i < page.units.Count; i++)
        {
            // Copies are made only when this page has more slots than any earlier one. With 6
            // items built and a 4-slot page, items 4 and 5 are hidden below.
            if (i >= runeItemList.Count)
            {
                UIInterface copy = UnityEngine.Object.Instantiate(ins_unit);
                copy.transform.setParentReset(ins_unit.transform);
                runeItemList.Add(new RuneUnitItem(copy, this));
            }
            runeItemList[i].Init(page.units[i]);
        }
        for (int i = page.units.Count; i < runeItemList.Count; i++)
        {
            runeItemList[i].SetActive(false);
        }
    }

    /// <summary>
    /// Slot background by slot type (1..3).
    /// </summary>
    public string GetUnitActiveBg(int unitId)
    {
        // A unit that cannot be found falls back to type 1. Type 3 gives "atlas_rune;fw-kong03".
        RuneUnit unit = page == null ? null : page.units.Find(u => u.bean.id == unitId);
        int type = unit == null ? 1 : unit.bean.type;
        return "atlas_rune;fw-kong0" + type;
    }

    public void SelectItem(RuneUnitItem item)
    {
        if (curSelectUnit != null)
        {
            curSelectUnit.SetSelect(false);
        }
        curSelectUnit = item;
        if (item != null)
        {
            item.SetSelect(true);
        }
    }

    void OnClickItem(RuneUnitItem item)
    {
        // Locked slots are not selected, but their click still reaches the callback.
        if (item.unit.isUnlock)
        {
            SelectItem(item);
        }
        if (onClick != null)
        {
            onClick(item.unit);
        }
    }

    public void UpdateRuneToUnit(RunePage page, RuneUnit unit)
    {
        // This is a reference comparison, so events for any other page are ignored.
        if (page != this.page)
        {
            return;
        }
        foreach (RuneUnitItem item in runeItemList)
        {
            // This matches by reference, so only the view bound to this exact unit is redrawn.
            if (item.unit == unit)
            {
                item.Init(unit);
            }
        }
    }

    /// <summary>
    /// A slot of the page was unlocked: every slot is shown again, since the next slot that can be
    /// unlocked changes too.
    /// </summary>
    public void UnlockRuneUnit(RunePage page, RuneUnit unit)
    {
        if (page != this.page)
        {
            return;
        }
        // Both bounds keep the loop within the page's units and the built items when their counts
        // differ.
        for (int i = 0; i < page.units.Count && i < runeItemList.Count; i++)
        {
            runeItemList[i].Init(page.units[i]);
        }
    }

    public void Show()
    {
        SetActive(true);
    }

    public void Hide()
    {
        SetActive(false);
    }
}
