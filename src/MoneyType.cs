public enum MoneyType
{
    gold = 1,
    diamond = 2,
    rmb = 3,
    rune = 4,
}
