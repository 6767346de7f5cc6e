/// <summary>
/// Where a window sits in its panel; every caller asks for Center.
/// </summary>
public enum UILayout
{
    Center,
}
