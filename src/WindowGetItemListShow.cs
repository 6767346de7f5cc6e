/*
 * Shows the items just received as a horizontal list of CellItemInGiftList cells. initWindow runs
 * on show and again on each 101043 event. It reads PublicWindowManager's giftList, builds one cell
 * per entry from the itemCell template and hands them to the container. If the list is empty, it
 * closes the window instead.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 全局物品获得显示
/// </summary>
public class WindowGetItemListShow : BaseUIWindow
{
    private SampleContainer mContainerHorizon;
    private GameObject mCellItem;
    private Button mBtnClose;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        this.mContainerHorizon = this.getComponent<SampleContainer>("containerList/container/viewport/content");
        this.mCellItem = getGameobject("itemCell");
        this.mBtnClose = this.getComponent<Button>("btnClose");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        this.mContainerHorizon = null;
        this.mCellItem = null;
        this.mBtnClose = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        this.addButtonListener(this.mBtnClose, this.onClose);
        SingletonTemplate<GED>.Singleton.ED.addListener(101043, this.initWindow);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(101043, this.initWindow);
    }

    protected override void onShow()
    {
        base.onShow();
        this.initWindow();
        playUIAudio(2008);
    }

    private void initWindow(BaseEvent e = null)
    {
        // Moves the window to the last sibling index under its parent so it draws above its
        // siblings, also when refreshed by the event.
        mWinPrefab.transform.SetSiblingIndex(mParentTrans.childCount-1);
        List<Message.ResBagAddItemShow.ShowItem> itemList = PublicWindowManager.Singleton.giftList;
        // An empty list closes the window rather than showing an empty strip.
        if (itemList.Count == 0)
        {
            this.onClose();
            return;
        }

        List<SampleCell> itemCellList = new List<SampleCell>();
        foreach (Message.ResBagAddItemShow.ShowItem showItem  in itemList)
        {
            // Each ShowItem becomes the new cell's first datum, which CellItemInGiftList reads in
            // onShow.
            SampleCell sampleUICell = SampleCell.create<CellItemInGiftList>(this.mCellItem,this, null, showItem);
            itemCellList.Add(sampleUICell);
        }
        // The template itself is hidden so only the created cells appear.
        this.mCellItem.SetActive(false);
        this.mContainerHorizon.setDatas(itemCellList);
        this.mContainerHorizon.display();
    }

    public override void onClose()
    {
        base.onClose();
    }
}
