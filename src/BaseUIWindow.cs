using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A window whose prefab root holds a UIInterface: components are read from its slots by index
/// or name (see UIInterface).
/// </summary>
public class BaseUIWindow : BaseWindow
{
    public void addSliderListener(Slider slider, UnityAction<float> action)
    {
        slider.onValueChanged.AddListener(action);
    }
}
