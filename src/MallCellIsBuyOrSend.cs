/// <summary>
/// Two actions of a mall cell: Buy is 0, Send is 1.
/// </summary>
public enum MallCellIsBuyOrSend
{
    Buy,
    Send,
}
