/// <summary>
/// Card kinds 1 to 3; CardService keys card data by these values.
/// </summary>
public enum CardType
{
    WEEKCARD = 1,
    MONTHCARD = 2,
    QUARTERCARD = 3,
}
