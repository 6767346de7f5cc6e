using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tabs below it that are each on or off; OnSelected's callback gets the intParams of the tabs on.
/// </summary>
public class UGUIMultipleTap : MonoBehaviour
{
    Action<List<int>> mOnSelected;

    public void OnSelected(Action<List<int>> callback)
    {
        mOnSelected = callback;
    }

    // The tabs that start on are reported once the window that listens has opened.
    void Start()
    {
        onTabChanged();
    }

    public List<int> GetSelected()
    {
        List<int> selected = new List<int>();
        foreach (UGUITab tab in GetComponentsInChildren<UGUITab>(true))
        {
            if (tab.isOn)
                selected.Add(tab.intParam);
        }
        return selected;
    }

    public void onTabChanged()
    {
        if (mOnSelected != null)
            mOnSelected(GetSelected());
    }
}
