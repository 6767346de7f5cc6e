using System.Collections.Generic;
using System.Reflection;
using Data.Beans;

/// <summary>
/// Attribute panel of the ready screen: the sum of the attribute rows given (hero level, skin,
/// bomb level, wing, decorate), one line per attribute.
/// </summary>
public class MacthHeroAttribute : UIInterfaceItem
{
    RuneAttributeInfo attInfo;

    public MacthHeroAttribute(UIInterface ins) : base(ins)
    {
        attInfo = new RuneAttributeInfo(getComponent<UIInterface>("ins_attItem"));
    }

    public void SetInfo(List<int> attributeIds)
    {
        List<t_attributeBean> beans = new List<t_attributeBean>();
        foreach (int id in attributeIds)
        {
            beans.Add(BeanFactory.getattributeBean(id));
        }
        attInfo.SetInfo(Sum(beans));
    }

    /// <summary>
    /// Adds up every attribute field of the beans; missing beans are skipped.
    /// </summary>
    public static t_attributeBean Sum(IEnumerable<t_attributeBean> beans)
    {
        t_attributeBean sum = new t_attributeBean();
        foreach (t_attributeBean bean in beans)
        {
            if (bean == null)
            {
                continue;
            }
            foreach (FieldInfo f in typeof(t_attributeBean).GetFields())
            {
                if (f.FieldType == typeof(int))
                {
                    f.SetValue(sum, (int)f.GetValue(sum) + (int)f.GetValue(bean));
                }
            }
        }
        return sum;
    }
}
