/// <summary>
/// Direction a joystick is held in; Center when released.
/// </summary>
public enum JoystickDirection
{
    Center = 0,
    Left,
    Right,
    Up,
    Down,
    UpLeft,
    UpRight,
    DownLeft,
    DownRight,
}
