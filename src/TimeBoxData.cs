/// <summary>
/// Per-login data of the time box, released by GameManager.ClearSingletonData.
/// </summary>
public class TimeBoxData : SingletonTemplate<TimeBoxData>
{
}
