/// <summary>
/// Slot names in the UIInterface of a panel, as the panel reads them.
/// </summary>
public static class UIConst
{
    public const string ins_repairPrice = "ins_repairPrice";
    public const string btnSignin = "btnSignin";
    public const string txtBtn = "txtBtn";
    public const string imgIcon = "imgIcon";
    public const string txtPrice = "txtPrice";
    public const string cellDailySignBox = "cellDailySignBox";
    public const string ContainerHorizon = "ContainerHorizon";
}
