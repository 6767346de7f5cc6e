using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Activity point strip of the daily activity tab: the points gathered today and a chest for each
/// point step (ActivityTask's box tasks). A chest whose step is reached is claimed on click.
/// </summary>
public class UIActivityPointBox : UIInterfaceItem
{
    UIInterface ins_box;
    List<UIInterface> boxes = new List<UIInterface>();

    public UIActivityPointBox(UIInterface ins, BaseWindow window) : base(ins, window)
    {
        ins_box = getComponent<UIInterface>("ins_box");
        ins_box.gameObject.SetActive(false);
    }

    public override void Init(object param = null)
    {
        initUi(null);
    }

    public void initUi(BaseEvent e)
    {
        List<TaskDataItem> list = SingletonTemplate<TaskSystem>.Singleton.GetTask<ActivityTask>(TaskType.Activity).GetTaskBox();
        // Every chest counts the same points, so any of them tells how many there are.
        int point = 0;
        int max = 0;
        foreach (TaskDataItem box in list)
        {
            point = System.Math.Max(point, box.progress);
            max = System.Math.Max(max, box.bean.t_finish_param_1);
        }
        setText("txtActivityPoint", point.ToString());
        Slider slider = getComponent<Slider>("sliderPoint");
        if (slider != null)
        {
            slider.value = max == 0 ? 0 : (float)point / max;
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (i >= boxes.Count)
            {
                UIInterface copy = UnityEngine.Object.Instantiate(ins_box);
                copy.transform.setParentReset(ins_box.transform);
                boxes.Add(copy);
            }
            SetBox(boxes[i], list[i]);
        }
        for (int i = list.Count; i < boxes.Count; i++)
        {
            boxes[i].gameObject.SetActive(false);
        }
    }

    void SetBox(UIInterface box, TaskDataItem task)
    {
        int state = task.getTaskState();
        box.gameObject.SetActive(true);
        box.setText("txtPoint", task.bean.t_finish_param_1.ToString());
        box.setImage("imgBox", task.bean.t_taskicon);
        box.getGameobject("objCanGet").SetActive(state == (int)TaskUIState.UNRECEIVE);
        box.getGameobject("objOpened").SetActive(state == (int)TaskUIState.RECEIVED);
        UIInterface.addButtonListener(box.getComponent<Button>("btnBox"), () => OnClickBox(task), true);
    }

    void OnClickBox(TaskDataItem task)
    {
        if (task.getTaskState() == (int)TaskUIState.UNRECEIVE)
        {
            SingletonTemplate<TaskService>.Singleton.reqOpenAward(task.bean.t_id);
        }
    }
}
