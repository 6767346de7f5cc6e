/// <summary>
/// Ids of the global table rows (t_global) holding the share texts, fields separated by ';'.
/// </summary>
public enum GlobalEnum
{
    WXURLINFO = 1012,
    QQURLINFO = 1013,
    SINAURLINFO = 1014,
}
