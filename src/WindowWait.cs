/*
 * Window class with no members of its own; its behavior comes from BaseUIWindow.
 */
using UnityEngine;

public class WindowWait : BaseUIWindow
{
}
