public enum ShopType
{
    Mall = 1,
    Exchange = 2,
}
