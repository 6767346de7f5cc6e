/*
 * Main task window with one tab per task type. The selected tab is held in an XProperty of
 * TaskType that starts at Growup; each change closes the current child window and opens the
 * matching one. The red-dot images are recomputed from TaskSystem on show, on TASKUPDATE for the
 * updated task's type only, and on level-up for all three types after a short delay. The new-user
 * tab is hidden on show, and the activity tab follows function switch 101.
 */
using UnityEngine.UI;
using Data.Beans;

public class WindowTaskSystem : BaseUIWindow
{
    private UGUITabGroup mCom_MainTag;
    private XProperty<TaskType> tagIndex;
    private Image imgDailyTip;
    private Image imgGrowupTip;
    private Image imgActivityTip;
    private Image imgNewuserTip;
    public WindowTaskSystem()
    {

    }


    protected override void cacheComponents()
    {
        base.cacheComponents();
        // Created here rather than in the constructor, so each caching pass starts again at
        // Growup.
        tagIndex = new XProperty<TaskType>(TaskType.Growup);
        mCom_MainTag = getComponent<UGUITabGroup>("com_MainTag");
        // Tab indices are cast straight to TaskType, so the tab order must match the enum's int
        // values.
        mCom_MainTag.OnSelected(tagGroupIndex);
        imgDailyTip = getComponent<Image>("imgDailyTip");
        imgGrowupTip = getComponent<Image>("imgGrowupTip");
        imgActivityTip = getComponent<Image>("imgActivityTip");
        imgNewuserTip = getComponent<Image>("imgNewuserTip");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mCom_MainTag = null;
        imgDailyTip = null;
        imgGrowupTip = null;
        imgActivityTip = null;
        imgNewuserTip = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        SingletonTemplate<GED>.Singleton.ED.addListener((uint)EventID.TASKUPDATE, showImgTip);
        SingletonTemplate<GED>.Singleton.ED.addListener((uint)EventID.LEVELUPDATA, levelUpShowTip);
        SingletonTemplate<GED>.Singleton.ED.addListener((uint)EventID.ACTIVITYOPEN, activityTagSwich);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener((uint)EventID.TASKUPDATE, showImgTip);
        SingletonTemplate<GED>.Singleton.ED.removeListener((uint)EventID.LEVELUPDATA, levelUpShowTip);
        SingletonTemplate<GED>.Singleton.ED.removeListener((uint)EventID.ACTIVITYOPEN, activityTagSwich);
    }

    private void showImgTip(BaseEvent e)
    {
        if (e == null)
            return;
        // e.Data must be a boxed int task id; the cast throws otherwise.
        t_taskBean bean = BeanFactory.getTaskBean((int)e.Data);
        if (bean == null)
        {
            return;
        }
        switch (bean.t_mainType)
        {
            case (int)TaskType.Growup:
                imgGrowupTip.gameObject.SetActive(SingletonTemplate<TaskSystem>.Singleton.getGrowupIsAccomplish());
                break;
            case (int)TaskType.Daily:
                imgDailyTip.gameObject.SetActive(SingletonTemplate<TaskSystem>.Singleton.getDailyIsAccomplish());
                break;
            case (int)TaskType.Activity:
                imgActivityTip.gameObject.SetActive(SingletonTemplate<TaskSystem>.Singleton.getActivityIsAccomplish());
                break;
            // New-user tasks get no red-dot update, and their tab is hidden in setImgTip.
            case (int)TaskType.NewUser:
                break;
            default:
                break;
        }
    }

    private void levelUpShowTip(BaseEvent e)
    {
        // Unlike showImgTip, this rechecks all three dots, and only after a 0.5 second delay.
        delayCall(0.5f, () =>
        {
            imgGrowupTip.gameObject.SetActive(SingletonTemplate<TaskSystem>.Singleton.getGrowupIsAccomplish());
            imgDailyTip.gameObject.SetActive(SingletonTemplate<TaskSystem>.Singleton.getDailyIsAccomplish());
            imgActivityTip.gameObject.SetActive(SingletonTemplate<TaskSystem>.Singleton.getActivityIsAccomplish());
        });
    }

    private void setImgTip()
    {
        imgActivityTip.gameObject.SetActive(SingletonTemplate<TaskSystem>.Singleton.getActivityIsAccomplish());
        imgDailyTip.gameObject.SetActive(SingletonTemplate<TaskSystem>.Singleton.getDailyIsAccomplish());
        imgGrowupTip.gameObject.SetActive(SingletonTemplate<TaskSystem>.Singleton.getGrowupIsAccomplish());
        // Hiding the tip image's parent hides that tab entry along with the dot.
        imgNewuserTip.transform.parent.gameObject.SetActive(false);
    }

    protected override void onShow()
    {
        base.onShow();
        // The binding runs initWindow on tab changes; the tab callback only sets the property.
        bindProperty<TaskType>(tagIndex, initWindow, true);
        setImgTip();
        // Applied both on show and on ACTIVITYOPEN, so the tab appears if the switch turns on
        // while the window is open.
        activityTagSwich();
    }

    private void activityTagSwich(BaseEvent e = null)
    {
        // Uses the same switch id as TaskSystem.getActivityIsAccomplish, so a hidden tab never
        // shows a dot either.
        imgActivityTip.transform.parent.gameObject.SetActive(SingletonTemplate<FunctionService>.Singleton.getFuncSwich(101));
    }

    private void initWindow(TaskType type)
    {
        // The current child is closed first for every type, so selecting NewUser leaves no child
        // window open.
        closeSpecialChildWindow();
        switch (type)
        {
            case TaskType.Growup:
                openSpecialChildWindow(WinNames.WindowGrowupTask);
                break;
            case TaskType.Daily:
                openSpecialChildWindow(WinNames.WindowDailyTask);
                break;
            case TaskType.Activity:
                openSpecialChildWindow(WinNames.WindowActivityTask);
                break;
            case TaskType.NewUser:
                break;
            default:
                break;
        }
    }

    private void tagGroupIndex(int type)
    {
        tagIndex.setProperty((TaskType)type);
    }
}
