using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Click and press callbacks for a cell inside a scroll view (Get adds or finds it); onPress gets
/// true when the pointer goes down and false when it comes up.
/// </summary>
public class UGUIEventLestenerMacthScrollRect : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;
    public BoolDelegate onPress;

    public static UGUIEventLestenerMacthScrollRect Get(GameObject go)
    {
        UGUIEventLestenerMacthScrollRect listener = go.GetComponent<UGUIEventLestenerMacthScrollRect>();
        if (listener == null)
            listener = go.AddComponent<UGUIEventLestenerMacthScrollRect>();
        return listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
            onClick(gameObject);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onPress != null)
            onPress(gameObject, true);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onPress != null)
            onPress(gameObject, false);
    }
}
