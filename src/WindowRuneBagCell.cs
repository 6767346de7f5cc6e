/*
 * Grid cell for one rune bag item. onShow takes the item and the click callback from its first two
 * data. SetInfo, which WindowRuneBag also calls on bag updates, recomputes the total from the bag
 * count plus the equipped count from GetDressUpRune, masks the cell when that total is 0, and
 * fills in texts and icons. dressCount and count are public so the buy and sell popup can read
 * them.
 */
using System;
using UnityEngine.Events;

public class WindowRuneBagCell : SampleUICell
{
    public RuneBagItem item { get; private set; }

    public int dressCount { get; private set; }

    public int count { get; private set; }

    Action<WindowRuneBagCell> onClick;

    protected override void addListeners()
    {
        base.addListeners();

        addButtonListener("btn_click", OnClick);
    }

    protected override void onShow()
    {
        base.onShow();

        item = mDatas[0] as RuneBagItem;
        onClick = mDatas[1] as Action<WindowRuneBagCell>;

        SetInfo();
    }

    public void SetInfo()
    {
        dressCount = SingletonTemplate<RuneSystem>.Singleton.GetDressUpRune(item.bean.t_id);
        // For example, 2 in the bag and 1 equipped gives dressCount 1 and count 3.
        count = item.count + dressCount;

        getGameobject("obj_mask").SetActive(count == 0);
        setText("txtName", item.bean.t_name);
        setText("txt_desc", item.bean.t_desc);
        setText("txt_count", count.ToString());
        setImage("img_icon", item.bean.t_icon1);
        setImage("img_iconBg", item.bean.t_icon2);
    }

    void OnClick()
    {
        onClick(this);
    }
}
