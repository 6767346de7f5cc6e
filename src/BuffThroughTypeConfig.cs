/// <summary>
/// BuffManager.throughType values as MapManager reads them: -1 blocked by obstacles as they say,
/// 0 passes everything but move type 2, 1 passes bombs only.
/// </summary>
public static class BuffThroughTypeConfig
{
    public const int NOT_THROUGH = -1;
    public const int THROUGH_ALL = 0;
    public const int THROUGH_ = 1;
}
