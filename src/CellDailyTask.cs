/*
 * A daily task row is filled in when it is shown: the task comes from mDatas[0], TaskSystem
 * supplies its awards, and the task state sets the button's label, whether it can be clicked and
 * whether it is greyed. On click the state is read again, so a claim goes to TaskService and a
 * jump goes to TaskSystem.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One task row (mDatas[0] a TaskDataItem): description, icon, progress, the awards, and a button
/// that claims the award when the task is done or jumps to where the task is done otherwise.
/// </summary>
public class CellDailyTask : SampleUICell
{
    TaskDataItem task;
    List<GameObject> awards = new List<GameObject>();

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btnGet", OnClickGet);
    }

    protected override void onShow()
    {
        base.onShow();
        // mDatas[0] must be a TaskDataItem; otherwise task is null and the next line throws.
        task = mDatas[0] as TaskDataItem;
        setText("txtTaskExplain", task.bean.t_des);
        setImage("imgTaskIcon", task.bean.t_taskicon);
        setText("txtProgress", task.progress + "/" + task.allProgress);
        ShowAwards();
        ShowButton();
    }

    void ShowAwards()
    {
        UIInterface template = getComponent<UIInterface>("ins_award");
        // The template stays hidden; each award gets an active copy of it.
        template.gameObject.SetActive(false);
        foreach (TaskAwardData award in SingletonTemplate<TaskSystem>.Singleton.getTaskAward(task.bean.t_id))
        {
            UIInterface copy = Object.Instantiate(template);
            copy.transform.setParentReset(template.transform);
            copy.gameObject.SetActive(true);
            copy.setImage("imgIcon", GetAwardIcon(award));
            copy.setText("txtNum", award.num.ToString());
            awards.Add(copy.gameObject);
        }
    }

    /// <summary>
    /// Money ids are cast to MoneyType, an item missing from the table gives an empty icon, and any
    /// type not listed falls to the experience icon.
    /// </summary>
    static string GetAwardIcon(TaskAwardData award)
    {
        switch (award.type)
        {
            case TaskAwardData.TaskAwardType.Money:
                return PlayerInfo.Singleton.getMoneyImgNameByType((MoneyType)award.id);
            case TaskAwardData.TaskAwardType.Item:
                Data.Beans.t_itemBean item = BeanFactory.getItemBean(award.id);
                return item == null ? string.Empty : item.t_icon;
            case TaskAwardData.TaskAwardType.Point:
                return TaskSystem.POINTICON;
            default:
                return TaskSystem.EXPICON;
        }
    }

    void ShowButton()
    {
        int state = task.getTaskState();
        // For example, UNRECEIVE shows text 1186, RECEIVED shows 1188, and any other state, such
        // as UNARRIVED, shows 1187.
        int textId = state == (int)TaskUIState.UNRECEIVE ? 1186 : (state == (int)TaskUIState.RECEIVED ? 1188 : 1187);
        setText("txtGoorGet", BeanFactory.getLanguageContent(textId));
        // An unfinished task without a place to go has nothing to do on click.
        bool canClick = state == (int)TaskUIState.UNRECEIVE
            || (state == (int)TaskUIState.UNARRIVED && task.bean.t_jump_page != (int)TaskJumpType.无跳转);
        getComponent<Button>("btnGet").interactable = canClick;
        // Only a received task is greyed, and it is also not clickable.
        Tools.ImageGreyToggle(getComponent<Image>("btnGet"), state == (int)TaskUIState.RECEIVED);
    }

    void OnClickGet()
    {
        // The state is read at click time; any state other than these two does nothing.
        if (task.getTaskState() == (int)TaskUIState.UNRECEIVE)
        {
            SingletonTemplate<TaskService>.Singleton.reqOpenAward(task.bean.t_id);
        }
        else if (task.getTaskState() == (int)TaskUIState.UNARRIVED)
        {
            SingletonTemplate<TaskSystem>.Singleton.jumpScene(task.bean.t_jump_page);
        }
    }

    public override void onDestroy()
    {
        base.onDestroy();
        awards.Clear();
        task = null;
    }
}
