/// <summary>
/// What the money bar (WindowPlayerMoneyData) shows, sent with the Set_MoneyInfo event.
/// </summary>
public class TitleUIData
{
    public MoneyType[] moneyTypes;
    public GameManager.GameState curGameState;
    public string uiName;
}
