/// <summary>
/// Ids of GED events of the joystick; cast to uint.
/// </summary>
public enum ClientEvent
{
    JoyStop = 80003,
    JoyResume = 80004,
}
