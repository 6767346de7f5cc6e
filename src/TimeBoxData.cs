using System.Collections.Generic;
using Message;

/// <summary>
/// Per-login data of the time box, released by GameManager.ClearSingletonData: the boxes as the
/// server last reported them (ResTimeBoxInfo).
/// </summary>
public class TimeBoxData : SingletonTemplate<TimeBoxData>
{
    public List<TimeBox> boxes = new List<TimeBox>();

    /// <summary>True while a box's time is up and it is not opened yet.</summary>
    public bool haveBoxToOpen()
    {
        return boxes.Exists(b => b.leftTime <= 0 && !b.opened);
    }
}
