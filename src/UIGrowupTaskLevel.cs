/*
 * Drives the panel for one growth level. It shows that level's task from the growth handler, with
 * its description, the player's level, an icon, and a button whose caption, colours and sprite
 * follow the task state. The level arrives as the Init parameter and is kept, so Ged, which
 * WindowGrowupTask registers for OPENTASKREC, can redraw the same level after a claim. A click
 * either requests the award or jumps to the task's page, depending on isCanGet from the last
 * redraw.
 */
using Data.Beans;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIGrowupTaskLevel : UIInterfaceItem
{
    /// <summary>
    /// Set only in setBtnState: true after an UNRECEIVE state, false after UNARRIVED or RECEIVED.
    /// </summary>
    private bool isCanGet;
    private int level;
    private Text mTxtBtn;
    private Image imgBtn;
    private Shadow shadow;
    private int taskId;      //当前任务等级ID
    private int jumpType;    //当前任务等级跳转类型
    public UIGrowupTaskLevel(UIInterface ins) : base(ins)
    {
    }

    public override void Init(System.Object param)
    {
        base.Init(param);
        mTxtBtn = getComponent<Text>("txtGoorGet");
        imgBtn = getComponent<Image>("btnGet");
        shadow = getComponent<Shadow>("txtGoorGet");
        // param must be a boxed int; the cast throws otherwise.
        level = (int)param;
        initInterFace(level);
        addButtonListener("btnGet", getOrGo);
        // Ged(null) draws the panel a second time right after the first draw, through the same
        // path the event uses.
        Ged(null);
    }

    public void Ged(BaseEvent e)
    {
        initInterFace(level);
    }

    private void initInterFace(int level)
    {
        var tasksys = SingletonTemplate<TaskSystem>.Singleton.GetTask<GrowupTask>(TaskType.Growup);
        var task = tasksys.GetSingleTaskTag(level);
        taskId = task.bean.t_id;
        jumpType = task.bean.t_jump_page;
        getGameobject("btnGet").SetActive(jumpType == (int)TaskJumpType.无跳转 ? false : true);
        setText("txtTaskExplain", task.bean.t_des);
        setText("txtLevel8", SingletonTemplate<PlayerInfo>.Singleton.level.ToString());
        setImage("imgAwardItem", task.bean.t_taskicon);

        // A claimed task keeps its button visible but not clickable.
        getComponent<Button>("btnGet").interactable = !task.isRec;
        var state = task.getTaskState();
        setBtnState(state);
        // Greys the button only once the award is claimed.
        Tools.ImageGreyToggle(imgBtn, state == (int)TaskUIState.RECEIVED ? true : false);
    }

    private void setBtnState(int state)
    {
        // A state with no case leaves both strings empty and isCanGet unchanged.
        string language = string.Empty;
        string imgName = string.Empty;
        switch (state)
        {
            case (int)TaskUIState.UNRECEIVE://未领取
                language = BeanFactory.getLanguageContent(1186);
                // In each state, the caption text and its shadow share one colour.
                mTxtBtn.color = new Color(0x0c / (float)255, 0x57 / (float)255, 0x00 / (float)255, 1);
                imgName = "atlas_public;bb_anniu02";
                shadow.effectColor = new Color(0x0c / (float)255, 0x57 / (float)255, 0x00 / (float)255, 1);
                isCanGet = true;
                break;
            case (int)TaskUIState.UNARRIVED://未达成
                language = BeanFactory.getLanguageContent(1187);
                mTxtBtn.color = new Color(0x95 / (float)255, 0x4a / (float)255, 0x00 / (float)255, 1);
                imgName = "atlas_public;bb_anniu01";
                shadow.effectColor = new Color(0x95 / (float)255, 0x4a / (float)255, 0x00 / (float)255, 1);
                isCanGet = false;
                break;
            case (int)TaskUIState.RECEIVED://已领取
                language = BeanFactory.getLanguageContent(1188);
                mTxtBtn.color = new Color(0x58 / (float)255, 0x58 / (float)255, 0x58 / (float)255, 1);
                imgName = "atlas_public;bb_anniu01";
                shadow.effectColor = new Color(0x58 / (float)255, 0x58 / (float)255, 0x58 / (float)255, 1);
                isCanGet = false;
                break;
            default:
                break;
        }
        setText("txtGoorGet", language);
        SingletonTemplate<Res>.Singleton.SetImageSprite(imgBtn, imgName);
    }

    private void getOrGo()
    {
        // The award request sends the taskId cached by initInterFace; otherwise the click follows
        // the cached jumpType.
        if (isCanGet)
        {
            SingletonTemplate<TaskService>.Singleton.reqOpenAward(taskId);
        }
        else
        {
            SingletonTemplate<TaskSystem>.Singleton.jumpScene(jumpType);
        }
    }
}
