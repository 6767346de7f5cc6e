using UnityEngine;

/// <summary>
/// Drag callback of UGUIEventLestener: the pointer's movement since the last drag event.
/// </summary>
public delegate void Vector2Delegate(Vector2 delta);
