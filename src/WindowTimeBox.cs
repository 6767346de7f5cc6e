using System.Collections.Generic;
using Data.Beans;
using Message;
using UnityEngine;

/// <summary>
/// Time box screen (full scene, from the main screen's box button): the money bar and the boxes of
/// TimeBoxData, each with its t_box name and icon, the seconds left before it can be opened, the
/// open button once it can, or its opened mark. Event 400006 (new box state) redraws it.
/// </summary>
public class WindowTimeBox : BaseUIWindow
{
    SampleContainer mContainer;
    GameObject mCellBox;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainer = getComponent<SampleContainer>(0);
        mCellBox = getGameobject(1);
        mCellBox.SetActive(false);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainer = null;
        mCellBox = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        SingletonTemplate<GED>.Singleton.ED.addListener(400006, display);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(400006, display);
    }

    protected override void onShow()
    {
        base.onShow();
        openPlayerPropertyWindow();
        display();
    }

    void display(BaseEvent e = null)
    {
        List<SampleCell> cells = new List<SampleCell>();
        foreach (TimeBox box in SingletonTemplate<TimeBoxData>.Singleton.boxes)
        {
            t_boxBean bean = BeanFactory.getBoxBean(box.boxId);
            if (bean != null)
                cells.Add(SampleCell.create<CellTimeBox>(mCellBox, this, null, box, bean));
        }
        mContainer.setDatas(cells);
        mContainer.display();
    }

    class CellTimeBox : SampleUICell
    {
        int boxId;

        protected override void addListeners()
        {
            base.addListeners();
            addButtonListener("btnOpen", onBtnOpenClick);
        }

        protected override void onShow()
        {
            base.onShow();
            TimeBox box = mDatas[0] as TimeBox;
            t_boxBean bean = mDatas[1] as t_boxBean;
            boxId = box.boxId;
            setImage("imgIcon", bean.t_icon);
            setText("txtName", bean.t_name);
            setText("txtTime", box.leftTime.ToString());
            setGameobjectActive("txtTime", box.leftTime > 0 && !box.opened);
            setGameobjectActive("btnOpen", box.leftTime <= 0 && !box.opened);
            setGameobjectActive("objOpened", box.opened);
        }

        void onBtnOpenClick()
        {
            playChooseVoice();
            SingletonTemplate<BoxService>.Singleton.reqOpenTimeBox(boxId);
        }
    }
}
