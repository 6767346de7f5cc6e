/// <summary>
/// Currency kinds with fixed codes; rune is 3 and rmb is 4, so the codes do not follow declaration
/// order.
/// </summary>
public enum MoneyType
{
    gold = 1,
    diamond = 2,
    rmb = 4,
    rune = 3,
}
