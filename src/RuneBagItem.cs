using Data.Beans;

/// <summary>
/// One rune kind in the rune bag: its table row and how many are in the bag (equipped ones not
/// counted).
/// </summary>
public class RuneBagItem
{
    public t_runeBean bean { get; private set; }
    public t_attributeBean attributeBean { get; private set; }
    public int count { get; set; }

    public RuneBagItem(t_runeBean bean, int count)
    {
        this.bean = bean;
        this.count = count;
        attributeBean = BeanFactory.getattributeBean(bean.t_porperty);
    }
}
