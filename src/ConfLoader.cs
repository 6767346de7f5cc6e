using UnityEngine;

/// <summary>
/// Opens the config tables for the containers: each table is the text asset Resources/Config/&lt;table&gt;.
/// Tables are read only between init and kill.
/// </summary>
public class ConfLoader : SingletonTemplate<ConfLoader>
{
    private bool mOpen;

    /// <summary>
    /// The key was the password of the packed tables; the tables here are plain, so it is not used.
    /// </summary>
    public void init(string key)
    {
        mOpen = true;
    }

    public void kill()
    {
        mOpen = false;
    }

    /// <summary>
    /// Text of a table, or null (logged) when the loader is closed or the table is missing.
    /// </summary>
    public string read(string table)
    {
        if (!mOpen)
        {
            Logger.ExcelErr("配置加载器未打开: [" + table + "]");
            return null;
        }
        TextAsset asset = Resources.Load<TextAsset>("Config/" + table);
        if (asset == null)
        {
            Logger.ExcelErr("找不到配置表: [" + table + "]");
            return null;
        }
        return asset.text;
    }
}
