/// <summary>
/// One attribute row of a rune or hero attribute list; the text comes from
/// BeanFactory.getArrributeInfo as "name;+value".
/// </summary>
public class UIRunePageInfoItem : UIInterfaceItem
{
    public UIRunePageInfoItem(UIInterface ins) : base(ins)
    {
    }

    public override void Init(object param = null)
    {
        string text = param as string;
        string[] parts = (text == null ? string.Empty : text).Split(';');
        setText("txt_name", parts[0]);
        setText("txt_value", parts.Length > 1 ? parts[1] : string.Empty);
        // Rows made from the hidden template start hidden too.
        SetActive(true);
    }

    public void Show()
    {
        SetActive(true);
    }

    public void Hide()
    {
        SetActive(false);
    }
}
