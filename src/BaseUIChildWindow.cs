/// <summary>
/// A window shown inside another one through openSpecialChildWindow (tabs, sub-pages); it is
/// opened, hidden and closed by its parent.
/// </summary>
public class BaseUIChildWindow : BaseUIWindow
{
}
