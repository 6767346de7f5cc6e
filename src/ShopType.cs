public enum ShopType
{
    /// <summary>
    /// Mall is 0, so default(ShopType) and an unset value both mean Mall.
    /// </summary>
    Mall = 0,
    Exchange = 1,
}
