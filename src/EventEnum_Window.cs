/// <summary>
/// Ids of GED events between windows; cast to int.
/// </summary>
public enum EventEnum_Window
{
    On_MailAttachReceived = ED.getMailItemSucess,
}
