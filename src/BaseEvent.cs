/// <summary>
/// What a GED listener receives: the data given to dispatchEvent (null when none).
/// </summary>
public class BaseEvent
{
    public object Data;

    public BaseEvent(object data)
    {
        Data = data;
    }
}
