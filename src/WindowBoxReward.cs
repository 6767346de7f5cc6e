/*
 * Rebuilds the reward rows from PublicWindowManager.giftList on show and on each 101043 event.
 * Rows from the previous draw are destroyed first, so repeated events never pile up duplicates.
 * Each row is a clone of the hidden template, filled and shown by a BoxRewardItem.
 */
using System.Collections.Generic;
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a box gave (PublicWindowManager.openBoxReward): the items of the shared gift list, one
/// BoxRewardItem each, refreshed by event 101043 like the item list window.
/// </summary>
public class WindowBoxReward : BaseUIWindow
{
    Button mBtnClose;
    Transform mContent;
    UIInterface mItemTemplate;
    List<GameObject> mItems = new List<GameObject>();

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnClose = getComponent<Button>(0);
        mContent = getComponent<Transform>(1);
        mItemTemplate = getComponent<UIInterface>(2);
        mItemTemplate.gameObject.SetActive(false);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        mContent = null;
        mItemTemplate = null;
        // Clearing the list only drops the references; the row objects are not destroyed here.
        mItems.Clear();
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
        SingletonTemplate<GED>.Singleton.ED.addListener(101043, display);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(101043, display);
    }

    protected override void onShow()
    {
        base.onShow();
        display();
    }

    void display(BaseEvent e = null)
    {
        // Object here is UnityEngine.Object, so the old clones are destroyed before new ones are
        // made.
        foreach (GameObject go in mItems)
            Object.Destroy(go);
        mItems.Clear();
        foreach (ResBagAddItemShow.ShowItem item in PublicWindowManager.Singleton.giftList)
        {
            // BoxRewardItem shows item rows (type 0) only.
            t_itemBean bean = item.type == 0 ? BeanFactory.getItemBean(item.modelId) : null;
            // Entries of other types, and item ids with no bean, get no row.
            if (bean == null)
                continue;
            UIInterface copy = Object.Instantiate(mItemTemplate);
            copy.transform.setParentReset(mItemTemplate.transform);
            BoxRewardItem reward = new BoxRewardItem(copy);
            reward.SetInfo(bean, item.count);
            reward.Show();
            // Only the clone's GameObject is kept, so the next redraw can destroy it.
            mItems.Add(copy.gameObject);
        }
    }
}
