/// <summary>
/// Function switch ids used by name.
/// </summary>
public static class FunctionId
{
    public const int RechargeFunc = 117;
}
