using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads what a map needs before it is built: its layout text asset "Map/map_ID" (JSON: name,
/// width, height, unit, and "decorate" with the "block" resource id of every floor cell, row by
/// row, and the "edge" pieces {resId,x,y,z,angle}), and the bundle its models come from ("map_ID").
/// </summary>
public class MapPreLoading : SingletonTemplate<MapPreLoading>
{
    public string mapName { get; private set; }
    public Hashtable MapConfig { get; private set; }
    public Hashtable MapDecorateConfig { get; private set; }

    private AssetBundle mBundle;

    public MapPreLoading()
    {
        mapName = string.Empty;
        MapConfig = new Hashtable();
        MapDecorateConfig = new Hashtable();
    }

    /// <summary>
    /// Reports progress 1 and then calls finished, or error when the layout is missing.
    /// </summary>
    public void Load(long mapId, Action finished, Action<float> progress, Action error)
    {
        ClearAll();
        TextAsset text = Resources.Load<TextAsset>("Map/map_" + mapId);
        Hashtable config = text != null ? text.text.ToHashtable() : null;
        if (config == null)
        {
            Logger.err("地图配置加载失败:" + mapId);
            if (error != null)
                error();
            return;
        }
        MapConfig = config;
        MapDecorateConfig = config["decorate"] as Hashtable;
        if (MapDecorateConfig == null) MapDecorateConfig = new Hashtable();
        mapName = config.ContainsKey("name") ? config["name"].ToString() : mapId.ToString();
        mBundle = AssetBundle.LoadFromFile(System.IO.Path.Combine(AppConst.AssetDir, "map_" + mapId + AppConst.ExtName));
        if (progress != null)
            progress(1f);
        if (finished != null)
            finished();
    }

    public AssetBundle GetBundle(int resId)
    {
        return mBundle;
    }

    public void ClearAll()
    {
        if (mBundle != null)
            mBundle.Unload(false);
        mBundle = null;
        MapConfig = new Hashtable();
        MapDecorateConfig = new Hashtable();
    }
}
