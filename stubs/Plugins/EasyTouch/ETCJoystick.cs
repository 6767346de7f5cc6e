// Stand-in for Easy Touch Controls' joystick (ETCBase, ETCJoystick): a plain component carrying the settings
// that the game writes (visible, activated, joystick type, anchor and its offset); nothing is drawn.
using UnityEngine;

public abstract class ETCBase : MonoBehaviour
{
    public enum RectAnchor { Center }

    public bool visible = true;
    public bool activated = true;
    public RectAnchor anchor;
    public Vector2 anchorOffet;
}

public class ETCJoystick : ETCBase
{
    public enum JoystickType { Dynamic, Static }

    public JoystickType joystickType = JoystickType.Static;
}
