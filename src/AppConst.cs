/*
 * Builds the remote download URLs and local file paths for versioned asset and map updates. Remote
 * paths join the fixed asset root with a folder that carries a platform tag plus AssetsVersion.
 * Local paths hang off GameConfig.DataPath. The suffix and the folder name are worked out on first
 * read, then cached in two static fields that every later URL reuses.
 */
using System;
using UnityEngine;
using Data.Beans;

public class AppConst
{
    public const string VersionCode = "0.1.1";                      // 版本编码

    /// <summary>
    /// Part of the platform suffix, so changing it moves UpdateUrl, VersionUrl and both map URLs to
    /// new remote folders together.
    /// </summary>
    private const string AssetsVersion = "20180129";    // 资源版本，客户端发布时候，要修改

    private static string platformExt;                             // 根据平台获取后缀

    public const bool IsUpdate = true;

    /// <summary>
    /// 包扩展名
    /// </summary>
    public const string ExtName = ".unity3d";

    public const string AppAssetDir = "StreamingAssets";

    public const string AppName = "popo";

    /// <summary>
    /// 获取资源根路径
    /// </summary>
    public static string AssetUrl
    {
        get
        {
            return "http://res.example/ResServer/download?file=Check/";
        }
    }

    /// <summary>
    /// 更新路径
    /// </summary>
    public static string VersionUrl
    {
        get { return UpdateUrl + "version.txt"; }
    }

    /// <summary>
    /// 本地更新保存路径
    /// </summary>
    public static String VersionFile
    {
        get { return GameConfig.DataPath + "version.txt"; }
    }

    /// <summary>
    /// 根据平台获取文件后缀名
    /// </summary>
    public static string PlatformExt
    {
        get
        {
            // Recomputes only while neither cache is set. AssetDir reads this property before
            // storing its own value, so the suffix is always filled first.
            if (string.IsNullOrEmpty(platformExt) && string.IsNullOrEmpty(assetDir))
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    platformExt = "_Android_" + AssetsVersion;
                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    platformExt = "_iOS_" + AssetsVersion;
                }
                else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
                {
                    platformExt = "_PC_" + AssetsVersion;
                }
                else
                {
                    // Other platforms, such as the macOS editor, get no suffix, so AssetDir is
                    // just AppAssetDir.
                    platformExt = string.Empty;
                }
            }
            return platformExt;
        }
    }

    private static string assetDir = null;

    public static string AssetDir
    {
        get
        {
            if (string.IsNullOrEmpty(assetDir))
            {
                assetDir = AppConst.AppAssetDir + PlatformExt;
            }
            return assetDir;
        }
    }

    /// <summary>
    /// 更新目录
    /// </summary>
    public static string UpdateUrl
    {
        // Example on Android: the asset root, then "StreamingAssets_Android_" plus AssetsVersion,
        // then "/". VersionUrl adds "version.txt" to this.
        get { return AssetUrl + AssetDir + "/"; }
    }

    /// <summary>
    /// 地图资源个数
    /// </summary>
    public static string MapAssetUrl
    {
        // Map folders put the suffix straight after "MapAssets" instead of using AssetDir.
        get { return AssetUrl + "MapAssets" + PlatformExt + "/"; }
    }

    /// <summary>
    /// 地图配置下载路径
    /// </summary>
    public static string MapConfigUrl
    {
        get { return AssetUrl + "MapAssets" + PlatformExt + "/Config/"; }
    }

    /// <summary>
    /// 本地地图资源路径
    /// </summary>
    public static string MapAssetLocalPath
    {
        // Local map files carry no platform suffix.
        get { return GameConfig.DataPath + "MapAssets/"; }
    }

    /// <summary>
    /// 本地地图配置文件路径
    /// </summary>
    public static string MapConfigLocalPath
    {
        get { return GameConfig.DataPath + "MapAssets/Config/"; }
    }

    /// <summary>
    /// 本地更新地图文件配置列表地址
    /// </summary>
    public static string MapUpdateConfigLocalPath
    {
        get { return GameConfig.DataPath + "mapFiles" + ".txt"; }
    }

    /// <summary>
    /// 游戏里的各配置文件
    /// </summary>
    public static string LocalConfig
    {
        get { return GameConfig.DataPath + "LocalConfig/"; }
    }

    public static string GetPlatform()
    {
        return "channel";
    }

    /// <summary>
    /// 是否是SDK debug模式
    /// </summary>
    public static bool IsDebug
    {
        get
        {
            // 暂时固定外网
            return false;
        }
    }

    /// <summary>
    /// 获取支付平台
    /// </summary>
    public static string GetPayPlatform()
    {
        // Reads the channel name from the QuickManager singleton on every call.
        return SingletonBehaviour<QuickManager>.Singleton.getChannelName();
    }
}
