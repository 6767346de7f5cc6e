using System.Collections;
using System.Collections.Generic;
using Data.Beans;

/// <summary>
/// One hero's rune page: a slot (RuneUnit) for every row of the rune-unlock table, ordered by type
/// and then unlock level. Slots the server lists are unlocked and carry their rune; the others are
/// locked. For each type, the first locked slot whose unlock level the player has reached is the
/// one that can be unlocked now (by gold when it costs money, otherwise by level).
/// Page changes are announced by event 300004 ("page", "units") and unlocks by 300005 ("page", "unit").
/// </summary>
public class RunePage
{
    public int heroId { get; private set; }
    public List<RuneUnit> units { get; private set; }

    public RunePage(int heroId, List<Com.Proto.HeroInfo.SuneObj> runes)
    {
        this.heroId = heroId;
        units = new List<RuneUnit>();
        List<t_RuneUnlockBean> beans = new List<t_RuneUnlockBean>(RuneSystem.Singleton.levelUnlockSort);
        beans.Sort((a, b) => a.type != b.type ? a.type.CompareTo(b.type) : a.unLockLevel.CompareTo(b.unLockLevel));
        foreach (t_RuneUnlockBean bean in beans)
        {
            Com.Proto.HeroInfo.SuneObj rune = runes == null ? null : runes.Find(r => r.holeId == bean.id);
            units.Add(rune != null ? new RuneUnit(rune) : new RuneUnit(bean));
        }
        RefreshUnlockState();
    }

    RuneUnit GetUnit(int holeId)
    {
        return units.Find(u => u.bean != null && u.bean.id == holeId);
    }

    /// <summary>
    /// Hole ids of the slots that hold a rune.
    /// </summary>
    public List<int> GetAllLoadRune()
    {
        List<int> holes = new List<int>();
        foreach (RuneUnit unit in units)
        {
            if (unit.HasRune)
            {
                holes.Add(unit.bean.id);
            }
        }
        return holes;
    }

    /// <summary>
    /// The slot of this type that can be unlocked now, or null.
    /// </summary>
    public RuneUnit GetLockUnit(int type)
    {
        int level = SingletonTemplate<PlayerInfo>.Singleton.level;
        foreach (RuneUnit unit in units)
        {
            if (!unit.isUnlock && unit.bean != null && unit.bean.type == type)
            {
                return unit.bean.unLockLevel <= level ? unit : null;
            }
        }
        return null;
    }

    void RefreshUnlockState()
    {
        foreach (RuneUnit unit in units)
        {
            unit.showGoldUnlock = false;
            unit.showLevelUnlock = false;
        }
        for (int type = 1; type <= RuneSystem.TYPE; type++)
        {
            RuneUnit unit = GetLockUnit(type);
            if (unit != null)
            {
                unit.showGoldUnlock = unit.bean.money > 0;
                unit.showLevelUnlock = unit.bean.money <= 0;
            }
        }
    }

    /// <summary>
    /// holes: hole id to rune id (0 empties the slot).
    /// </summary>
    public void UpdateRunePage(Dictionary<int, int> holes)
    {
        List<RuneUnit> changed = new List<RuneUnit>();
        foreach (KeyValuePair<int, int> hole in holes)
        {
            RuneUnit unit = GetUnit(hole.Key);
            if (unit == null)
            {
                continue;
            }
            unit.UnloadRune();
            unit.AddRune(hole.Value);
            changed.Add(unit);
        }
        Hashtable data = new Hashtable();
        data.Add("page", this);
        data.Add("units", changed);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(300004, data);
    }

    public void UnlockRuneUnit(int unitId)
    {
        RuneUnit unit = GetUnit(unitId);
        if (unit == null)
        {
            return;
        }
        unit.Unlock();
        RefreshUnlockState();
        Hashtable data = new Hashtable();
        data.Add("page", this);
        data.Add("unit", unit);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(300005, data);
    }
}
