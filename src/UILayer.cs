/// <summary>
/// The panels of the global UI root a window can be opened on (WindowManager.getPanel).
/// </summary>
public enum UILayer
{
    HUD,
    FixedTitle,
    Web,
    Popup,
    Notice,
    Loading,
    Effect,
    Guide,
    Hold,
}
