/*
 * Builds a list of rune rows for the slot passed to Init. Rows are cloned from a hidden template
 * only when more are needed, are reused by later Init calls, and any extra rows are hidden, so the
 * pool of rows never shrinks. The callbacks from AddEvent are null-checked, so a click before
 * AddEvent does nothing. UpdateBag runs Init again with the stored slot while the panel is active.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Rune picker for one slot: the bag's runes of the slot's type, each with its count and
/// attributes. Choosing one hands its id and the slot to the window; the return button goes back to
/// the page summary.
/// </summary>
public class UISelectRuneList : UIInterfaceItem
{
    UIInterface ins_rune;
    List<UIInterface> rows = new List<UIInterface>();
    Action onReturn;
    Action<int, RuneUnit> onSelect;
    RuneUnit unit;

    public UISelectRuneList(UIInterface ins, BaseWindow window) : base(ins, window)
    {
        ins_rune = getComponent<UIInterface>("ins_rune");
        // The template stays hidden so that only filled clones show as rows.
        ins_rune.gameObject.SetActive(false);
        addButtonListener("btn_return", OnClickReturn);
    }

    public void AddEvent(Action onReturn, Action<int, RuneUnit> onSelect)
    {
        this.onReturn = onReturn;
        this.onSelect = onSelect;
    }

    public override void Init(object param = null)
    {
        unit = param as RuneUnit;
        // param must be a RuneUnit; anything else leaves unit null, and reading unit.bean then
        // throws.
        List<RuneBagItem> items = RuneSystem.Singleton.Bag.GetRuneItem(0, unit.bean.type, false);
        for (int i = 0; i < items.Count; i++)
        {
            // The pool only grows. With 3 rows pooled and 5 items, rows 3 and 4 are cloned. A
            // later call with 2 items reuses rows 0 and 1, and the next loop hides rows 2 to 4.
            if (i >= rows.Count)
            {
                UIInterface copy = UnityEngine.Object.Instantiate(ins_rune);
                copy.transform.setParentReset(ins_rune.transform);
                rows.Add(copy);
            }
            SetRow(rows[i], items[i]);
        }
        for (int i = items.Count; i < rows.Count; i++)
        {
            rows[i].gameObject.SetActive(false);
        }
        // The empty marker shows only when the bag holds no rune of this slot's type.
        setGameobjectActive("obj_empty", items.Count == 0);
    }

    void SetRow(UIInterface row, RuneBagItem item)
    {
        row.gameObject.SetActive(true);
        row.setText("txt_name", item.bean.t_name);
        row.setText("txt_count", item.count.ToString());
        row.setImage("img_icon", item.bean.t_icon1);
        row.setImage("img_iconBg", item.bean.t_icon2);
        Data.Beans.t_attributeBean att = BeanFactory.getattributeBean(item.bean.t_porperty);
        // The attribute lines are joined with spaces and each ';' becomes a space. An item without
        // an attribute bean gets an empty text.
        row.setText("txt_att", att == null ? string.Empty : string.Join(" ", BeanFactory.getArrributeInfo(att).ToArray()).Replace(';', ' '));
        // The id is copied to a local so that each row's lambda captures its own rune id, not a
        // shared variable.
        int runeId = item.bean.t_id;
        UIInterface.addButtonListener(row.getComponent<UnityEngine.UI.Button>("btn_select"), () => OnClickRune(runeId), true);
    }

    void OnClickRune(int runeId)
    {
        if (onSelect != null)
        {
            // The stored slot goes back with the chosen id, so the caller knows which slot to
            // fill.
            onSelect(runeId, unit);
        }
    }

    void OnClickReturn()
    {
        if (onReturn != null)
        {
            onReturn();
        }
    }

    public void SetReturnBtnActive(bool active)
    {
        setGameobjectActive("btn_return", active);
    }

    /// <summary>
    /// Bag counts changed: the list is shown again for the same slot.
    /// </summary>
    public void UpdateBag(List<RuneBagItem> items)
    {
        // Init queries the bag again for the stored slot. Nothing is redrawn before the first Init
        // or while the panel is hidden.
        if (unit != null && mInterface.gameObject.activeSelf)
        {
            Init(unit);
        }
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
