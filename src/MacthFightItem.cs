/*
 * Shows one bag item in the match-ready item list, or an empty slot when the data is null. A click
 * reports the cell through the shared XProperty unless it is already selected. Holding the button
 * for 0.35 seconds opens the item description, and releasing earlier cancels that delayed call.
 */
using UnityEngine;
using Data.Beans;
using UnityEngine.UI;

public class MacthFightItem : SampleUICell
{

    XProperty<MacthFightItem> onSelect;
    public Message.BagItem item;
    bool isSelect = false;
    GameObject obj_select;
    Image itemIcon;
    Text txt_count;
    public t_itemBean itemBean;
    long delayCallId;
    protected override void onShow()
    {
        base.onShow();
        item = mDatas[0] as Message.BagItem;
        onSelect = mDatas[1] as XProperty<MacthFightItem>;
        obj_select = getGameobject("obj_select");
        itemIcon = getComponent<Image>("btn_item");
        txt_count = getComponent<Text>("txt_count");
        // A null item is the empty slot inserted by the list. It gets a fixed placeholder icon and
        // no count, and it leaves itemBean null, which turns off the long-press description.
        if (item == null)
        {
            txt_count.text = string.Empty;
            SingletonTemplate<Res>.Singleton.SetImageSprite(itemIcon, "atlas_public;zb-tbk02");
        }
        else
        {
            itemBean = BeanFactory.getItemBean(item.modelId);
            SingletonTemplate<Res>.Singleton.SetImageSprite(itemIcon, itemBean.t_icon);
            txt_count.text = item.count.ToString();
        }
        obj_select.SetActive(isSelect);
    }


    protected override void addListeners()
    {
        base.addListeners();
        Button itemButton = getComponent<Button>("btn_item");
        UGUIEventLestenerMacthScrollRect.Get(itemButton.gameObject).onClick = OnClickItem;
        UGUIEventLestenerMacthScrollRect.Get(itemButton.gameObject).onPress = OnPressItem;
    }

    void OnPressItem( GameObject go, bool isPressed)
    {
        if(null == itemBean)
        {
            return ;
        }
        // A press schedules the description and stores the call id; a release stops that id, so a
        // short tap never opens the description.
        if(isPressed)
        {
            delayCallId = CoroutineManager.Singleton.delayedCall(0.35f,ShowItemDesc);
            return;
        }
        CoroutineManager.Singleton.stopCoroutine(delayCallId);
    }

    void ShowItemDesc()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openItemExlpain(PublicSkillItemExplain.Item, itemBean.t_id, getGameobject("btn_item"));
    }

    void OnClickItem(GameObject obj)
    {
        // Clicking the already selected cell does nothing, so the owner never receives a duplicate
        // selection.
        if (isSelect)
        {
            return;
        }
        onSelect.setProperty(this);
    }

    public void Select()
    {
        isSelect = true;
        obj_select.SetActive(isSelect);
    }

    public void UnSelect()
    {
        isSelect = false;
        obj_select.SetActive(isSelect);
    }
}
