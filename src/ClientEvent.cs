/// <summary>
/// Ids of GED events of the joystick; cast to uint.
/// </summary>
public enum ClientEvent
{
    JoyStop = 900801,
    JoyResume = 900802,
}
