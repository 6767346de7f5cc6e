/// <summary>
/// Ids of GED events of the mall; cast to int.
/// </summary>
public enum EventEnum_Mall
{
    ShowMallSeriseItemInfo = 900601,
}
