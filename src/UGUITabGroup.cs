using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tabs of which one is on; OnSelected's callback gets the intParam of each tab turned on.
/// The group takes the UGUITab objects below it when it wakes and reports the one on when it starts.
/// </summary>
public class UGUITabGroup : MonoBehaviour
{
    List<UGUITab> mTabs = new List<UGUITab>();
    Action<int> mOnSelected;

    void Awake()
    {
        foreach (UGUITab tab in GetComponentsInChildren<UGUITab>(true))
            tab.group = this;
    }

    // The tab that starts on is reported once the window that listens has opened.
    void Start()
    {
        if (mOnSelected != null && GetCurrentSelect() != -1)
            mOnSelected(GetCurrentSelect());
    }

    public void addTab(UGUITab tab)
    {
        if (!mTabs.Contains(tab))
            mTabs.Add(tab);
    }

    public void OnSelected(Action<int> callback)
    {
        mOnSelected = callback;
    }

    public void onTabOn(UGUITab on)
    {
        foreach (UGUITab tab in mTabs)
        {
            if (tab != on && tab != null && tab.isOn)
                tab.isOn = false;
        }
        if (mOnSelected != null)
            mOnSelected(on.intParam);
    }

    /// <summary>
    /// intParam of the tab that is on, -1 when none.
    /// </summary>
    public int GetCurrentSelect()
    {
        foreach (UGUITab tab in mTabs)
        {
            if (tab != null && tab.isOn)
                return tab.intParam;
        }
        return -1;
    }
}
