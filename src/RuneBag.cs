using System.Collections.Generic;
using Data.Beans;

/// <summary>
/// The rune bag as the rune windows list it: one item for every rune of the rune table, with the
/// count held (0 for runes not owned). Items stay the same objects while the bag lives, so windows
/// can key their cells by them; each change is announced by event 300001 with the changed items.
/// </summary>
public class RuneBag
{
    Dictionary<int, RuneBagItem> items = new Dictionary<int, RuneBagItem>();
    List<RuneBagItem> order = new List<RuneBagItem>();

    public RuneBag(Dictionary<int, int> bagRune)
    {
        foreach (t_runeBean bean in BeanFactory.GetBeanDataManager().t_runeContainer.getList())
        {
            int count = 0;
            bagRune.TryGetValue(bean.t_id, out count);
            RuneBagItem item = new RuneBagItem(bean, count);
            items[bean.t_id] = item;
            order.Add(item);
        }
    }

    public void UpdateRune(List<Com.Proto.RuneInfo> infos)
    {
        List<RuneBagItem> changed = new List<RuneBagItem>();
        foreach (Com.Proto.RuneInfo info in infos)
        {
            RuneBagItem item;
            if (!items.TryGetValue(info.runeId, out item))
            {
                continue;
            }
            item.count = info.count;
            changed.Add(item);
        }
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(300001, changed);
    }

    /// <summary>
    /// Runes of the given level and type (0 for any), in table order; all of them when showAll,
    /// otherwise only those held in the bag.
    /// </summary>
    public List<RuneBagItem> GetRuneItem(int level, int type, bool showAll)
    {
        List<RuneBagItem> result = new List<RuneBagItem>();
        foreach (RuneBagItem item in order)
        {
            if (level != 0 && item.bean.t_level != level)
            {
                continue;
            }
            if (type != 0 && item.bean.t_type != type)
            {
                continue;
            }
            if (!showAll && item.count <= 0)
            {
                continue;
            }
            result.Add(item);
        }
        return result;
    }

    public void Clear()
    {
        items.Clear();
        order.Clear();
    }
}
