/// <summary>
/// Where WindowSystemSetting was opened from; it decides which options the window shows.
/// </summary>
public enum SystemSetWindow
{
    MainScene,
    Robot,
    Fight,
}
