/// <summary>
/// Ids of GED events of the password reset; cast to int.
/// </summary>
public enum WindowEvents
{
    Event_reset_reptSuc = 901001,
    Event_reset_reptFailed = 901002,
}
