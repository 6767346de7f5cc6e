/// <summary>
/// The global event dispatcher: every window and service shares GED's ED.
/// </summary>
public class GED : SingletonTemplate<GED>
{
    public ED ED = new ED();
}
