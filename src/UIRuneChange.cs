using Data.Beans;

/// <summary>
/// Swap panel of the rune screen: the slot's rune beside the rune chosen to replace it (or the
/// slot's rune alone when it is to be unloaded), each with its attributes.
/// </summary>
public class UIRuneChange : UIInterfaceItem
{
    public RuneUnit unit { get; private set; }
    public int newRuneId { get; private set; }

    UIInterface ins_cur;
    UIInterface ins_new;
    RuneAttributeInfo curAtt;
    RuneAttributeInfo newAtt;

    public UIRuneChange(UIInterface ins) : base(ins)
    {
        ins_cur = getComponent<UIInterface>("ins_cur");
        ins_new = getComponent<UIInterface>("ins_new");
        curAtt = new RuneAttributeInfo(ins_cur.getComponent<UIInterface>("ins_attItem"));
        newAtt = new RuneAttributeInfo(ins_new.getComponent<UIInterface>("ins_attItem"));
    }

    /// <summary>
    /// The slot's own rune only (to unload it).
    /// </summary>
    public void SetInfo(RuneUnit unit, string unitBg)
    {
        this.unit = unit;
        newRuneId = unit.runeBean.t_id;
        SetRune(ins_cur, curAtt, unit.runeBean, unitBg);
        ins_new.gameObject.SetActive(false);
    }

    public void SetInfo(RuneUnit unit, int runeId, string unitBg)
    {
        this.unit = unit;
        newRuneId = runeId;
        SetRune(ins_cur, curAtt, unit.runeBean, unitBg);
        ins_new.gameObject.SetActive(true);
        SetRune(ins_new, newAtt, BeanFactory.getRuneBean(runeId), unitBg);
    }

    void SetRune(UIInterface ins, RuneAttributeInfo att, t_runeBean bean, string unitBg)
    {
        ins.setImage("img_bg", unitBg);
        ins.setImage("img_icon", bean == null ? string.Empty : bean.t_icon1);
        ins.setText("txt_name", bean == null ? string.Empty : bean.t_name);
        att.SetInfo(bean == null ? 0 : bean.t_porperty);
        att.Show();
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
