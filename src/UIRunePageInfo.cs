/*
 * Fills the page summary from the hero's rune page. It counts the slots holding a rune, shows that
 * count over the slot total, and sums the attributes of those runes into lines for the attribute
 * list.
 */
using System.Collections.Generic;
using Data.Beans;

/// <summary>
/// Right panel of the rune screen: the hero's page summed up, how many runes it holds and the
/// attributes they give together.
/// </summary>
public class UIRunePageInfo : UIInterfaceItem
{
    public RunePage page { get; private set; }
    RuneAttributeInfo attInfo;

    public UIRunePageInfo(UIInterface ins, BaseWindow window) : base(ins, window)
    {
        attInfo = new RuneAttributeInfo(getComponent<UIInterface>("ins_attItem"));
    }

    public override void Init(object param = null)
    {
        // param must be a boxed int hero id. A missing page shows 0/0 with the empty marker.
        page = RuneSystem.Singleton.GetRunePage((int)param);
        List<t_attributeBean> beans = new List<t_attributeBean>();
        int count = 0;
        if (page != null)
        {
            foreach (RuneUnit unit in page.units)
            {
                if (unit.HasRune)
                {
                    count++;
                    beans.Add(unit.attributeBean);
                }
            }
        }
        setText("txt_runeCount", count + "/" + (page == null ? 0 : page.units.Count));
        setGameobjectActive("obj_empty", count == 0);
        // With no runes, an empty list clears the rows. With 2 of 6 slots filled, the text shows
        // 2/6 and the rows list the two runes' attributes added together.
        attInfo.SetInfo(count == 0 ? new List<string>() : BeanFactory.getArrributeInfo(MacthHeroAttribute.Sum(beans)));
        attInfo.Show();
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
