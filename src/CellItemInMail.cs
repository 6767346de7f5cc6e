using Message;

/// <summary>
/// One attachment of a mail (WindowSingleMailInfo): item frame, icon, name and count.
/// </summary>
public class CellItemInMail : SampleUICell
{
    protected override void onShow()
    {
        base.onShow();
        MailItem item = mDatas[0] as MailItem;
        Data.Beans.t_itemBean bean = BeanFactory.getItemBean(item.itemId);
        if (bean != null)
        {
            setImage("imgKuang", bean.t_bg_icon);
            setImage("imgIcon", bean.t_icon);
            setText("txtName", bean.t_name);
        }
        setText("txtNum", item.count.ToString());
    }
}
