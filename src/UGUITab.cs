using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// One tab: a click turns it on. In a UGUITabGroup only one tab is on and the group reports the
/// tab's intParam; in a UGUIMultipleTap a click flips it.
/// </summary>
public class UGUITab : MonoBehaviour, IPointerClickHandler
{
    public int intParam;

    UGUITabGroup mGroup;
    bool mIsOn;

    public UGUITabGroup group
    {
        get { return mGroup; }
        set
        {
            mGroup = value;
            if (mGroup != null)
                mGroup.addTab(this);
        }
    }

    public bool isOn
    {
        get { return mIsOn; }
        set
        {
            mIsOn = value;
            if (value && mGroup != null)
                mGroup.onTabOn(this);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (mGroup != null)
        {
            isOn = true;
            return;
        }
        isOn = !isOn;
        UGUIMultipleTap multiple = GetComponentInParent<UGUIMultipleTap>();
        if (multiple != null)
            multiple.onTabChanged();
    }
}
