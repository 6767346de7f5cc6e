/*
 * Shows stacked tip entries from show parameters. Each show enqueues its string parameter, and
 * CreateItem drains the queue. It clones the ins_tips template once per entry and destroys each
 * clone after delay plus one second.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WindowUpTips : BaseUIWindow {

    Queue<string> contents = new Queue<string>();
    float timer = -2;
    float delay = 2;
    protected override void cacheComponents()
    {
        base.cacheComponents();
    }

    protected override void clearComponents()
    {
        base.clearComponents();
    }

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        contents.Enqueue(mWinParam as string);
        CreateItem();
    }

    void CreateItem()
    {
        // The recursion ends on an empty queue; each call handles exactly one entry.
        if (contents.Count == 0)
        {
            return;
        }
        timer = Time.time;
        Instantiate(contents.Dequeue());
        CreateItem();
    }


    void Instantiate(string content)
    {
        // The template is looked up again for every entry, and each clone is placed at the
        // template's local position.
        UIInterface ui = getComponent<UIInterface>("ins_tips");
        UIInterface newItem = UIInterface.Instantiate<UIInterface>(ui);
        //设置父节点
        newItem.transform.SetParent(ui.transform.parent);
        //重置缩放位移信息
        newItem.transform.localEulerAngles = Vector3.zero;
        newItem.transform.localScale = Vector3.one;

        newItem.gameObject.SetActive(true);
        newItem.transform.localPosition = ui.transform.localPosition;
        newItem.setText("txt_content", content);
        // With delay at 2, each clone is destroyed 3 seconds after it is created.
        Object.Destroy(newItem.gameObject, delay + 1f);
    }

}
