/// <summary>
/// Registered names of the shared windows PublicWindowManager opens.
/// </summary>
public static class WindowType
{
    /// <summary>
    /// Each of the eleven constants holds the same text as its own name. Because they are const,
    /// callers compiled against them take that text in directly.
    /// </summary>
    public const string WindowRollNotifier = "WindowRollNotifier";
    public const string WindowTipNotifier = "WindowTipNotifier";
    public const string WindowPopup = "WindowPopup";
    public const string WindowInputAction = "WindowInputAction";
    public const string WindowSkillItemExplain = "WindowSkillItemExplain";
    public const string WindowMoneyItemExplain = "WindowMoneyItemExplain";
    public const string WindowHelpExplain = "WindowHelpExplain";
    public const string WindowGetItemListShow = "WindowGetItemListShow";
    public const string WindowBoxReward = "WindowBoxReward";
    public const string WindowGetHeroSkinShow = "WindowGetHeroSkinShow";
    public const string WindowShareUI = "WindowShareUI";
}
