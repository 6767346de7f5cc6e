using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A block of growth levels (mDatas[0] a List&lt;int&gt;, five levels) on the growth task tab's
/// header strip. Each level shows whether it is open for the player's level, whether an award of it
/// can be claimed, and whether it is the level shown; clicking an open level shows it.
/// </summary>
public class CellGrowupTask : SampleUICell
{
    List<int> levels;
    List<UIInterface> items = new List<UIInterface>();

    protected override void addListeners()
    {
        base.addListeners();
        SingletonTemplate<TaskService>.Singleton.growupLevel.addListener(OnLevelChange);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<TaskService>.Singleton.growupLevel.removeListener(OnLevelChange);
    }

    protected override void onShow()
    {
        base.onShow();
        levels = mDatas[0] as List<int>;
        UIInterface template = getComponent<UIInterface>("ins_level");
        template.gameObject.SetActive(false);
        int playerLevel = SingletonTemplate<PlayerInfo>.Singleton.level;
        Dictionary<int, List<TaskDataItem>> levelTasks = SingletonTemplate<TaskSystem>.Singleton.GetTask<GrowupTask>(TaskType.Growup).getLevelTask();
        foreach (int level in levels)
        {
            UIInterface item = Object.Instantiate(template);
            item.transform.setParentReset(template.transform);
            item.gameObject.SetActive(true);
            item.setText("txtLevel", level.ToString());
            item.getGameobject("objLock").SetActive(level > playerLevel);
            item.getGameobject("imgTip").SetActive(levelTasks.ContainsKey(level)
                && SingletonTemplate<TaskSystem>.Singleton.getGrowupIsCanGetAwardByLevel(level));
            addButtonListener(item.getComponent<UnityEngine.UI.Button>("btnLevel"), () => OnClickLevel(level));
            items.Add(item);
        }
        OnLevelChange(SingletonTemplate<TaskService>.Singleton.growupLevel.getProperty());
    }

    void OnClickLevel(int level)
    {
        // A level not yet open, or one with no task, has nothing to show.
        if (level > SingletonTemplate<PlayerInfo>.Singleton.level
            || !SingletonTemplate<TaskSystem>.Singleton.GetTask<GrowupTask>(TaskType.Growup).getLevelTask().ContainsKey(level))
        {
            return;
        }
        playChooseVoice();
        SingletonTemplate<TaskService>.Singleton.growupLevel.setProperty(level);
    }

    void OnLevelChange(int level)
    {
        for (int i = 0; i < items.Count; i++)
        {
            items[i].getGameobject("objSelect").SetActive(levels[i] == level);
        }
    }

    public override void onDestroy()
    {
        base.onDestroy();
        items.Clear();
    }
}
