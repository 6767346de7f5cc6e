/*
 * Fills one reward slot from an item bean, setting the icon, the background sprite on the root
 * UIImage, the count and the name; Show then makes the slot visible.
 */
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;

public class BoxRewardItem : UIInterfaceItem
{
    public BoxRewardItem(UIInterface ins) : base(ins)
    {
    }
    public void SetInfo(t_itemBean bean, int count)
    {
        setImage("img_icon", bean.t_icon);
        SingletonTemplate<Res>.Singleton.SetImageSprite(mInterface.GetComponent<UIImage>(), bean.t_bg_icon);
        setText("txt_count", count.ToString());
        setText("txt_name", bean.t_name);
    }
    public void Show()
    {
        SetActive(true);
    }
}
