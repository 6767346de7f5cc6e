/*
 * Forwards pointer clicks and drags on a UI object to delegates that other code assigns. Get
 * reuses a listener already on the object before adding one.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Pointer callbacks for any UI object: Get adds (or finds) the listener on it.
/// </summary>
public class UGUIEventLestener : MonoBehaviour, IPointerClickHandler, IDragHandler
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;
    public Vector2Delegate onDrag;

    public static UGUIEventLestener Get(GameObject go)
    {
        UGUIEventLestener listener = go.GetComponent<UGUIEventLestener>();
        if (listener == null)
            listener = go.AddComponent<UGUIEventLestener>();
        return listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
            onClick(gameObject);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null)
            onDrag(eventData.delta);
    }
}
