using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Paths of the app: DataPath is the writable data folder (downloaded and extracted files), the app
/// content path the read-only folder shipped with the app. Both end with '/'.
/// </summary>
public static class GameConfig
{
    public static string DataPath
    {
        get { return Application.persistentDataPath + "/"; }
    }

    /// <summary>
    /// Makes sure the data folder exists; false when it cannot be created.
    /// </summary>
    public static bool initialize()
    {
        try
        {
            Directory.CreateDirectory(DataPath);
        }
        catch (Exception e)
        {
            Logger.err("无法创建数据目录: " + DataPath + " " + e.Message);
            return false;
        }
        return true;
    }

    public static string AppContentPath()
    {
        return Application.streamingAssetsPath + "/";
    }
}
