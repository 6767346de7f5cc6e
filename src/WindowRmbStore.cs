/*
 * Fills the coin store grid when shown. Each t_coinmallBean row with t_payway 0 and a t_status
 * other than 1 becomes a CellRMBItem cloned from the ins_Item template. The list is then handed to
 * the container and displayed.
 */
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;

public class WindowRmbStore : BaseUIWindow
{
    Button mBtn_close;
    SampleContainer mContainerGridVertical;
    GameObject mIns_Item;

    protected override void cacheComponents()
    {
        base.cacheComponents();

        mBtn_close = this.getComponent<Button>("btn_close");
        mContainerGridVertical = this.getComponent<SampleContainer>("ContainerGridVertical");
        mIns_Item = this.getGameobject("ins_Item");
    }

    protected override void clearComponents()
    {
        base.clearComponents();

        mBtn_close = null;
        mContainerGridVertical = null;
        mIns_Item = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtn_close, onClose);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        creatCell();
    }

    void creatCell()
    {
        // Only this pay way is listed; rows with other t_payway values are left out.
        int type = 0;

        List<t_coinmallBean> datas = BeanFactory.GetBeanDataManager().t_coinmallContainer.getList();

        List<SampleCell> cellDatas = new List<SampleCell>();

        foreach (t_coinmallBean bean in datas)
        {
            if (bean.t_payway == type)
            {

                //根据状态判断是否需要添加到商品列表里，推荐不需要，直接购买需要
                if (bean.t_status == 1)
                {
                    continue;
                }

                // The bean is passed as the cell's data, and CellRMBItem.onShow reads it back as
                // mDatas[0].
                SampleCell cell = SampleCell.create<CellRMBItem>(mIns_Item, this, null, bean);
                cellDatas.Add(cell);
            }
        }
        mContainerGridVertical.setDatas(cellDatas);
        mContainerGridVertical.display();

        // The template is hidden after the cells are created, so only the clones show.
        mIns_Item.SetActive(false);
    }
}
