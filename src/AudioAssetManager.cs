/*
 * Caches AudioClip objects by lowercase voice name, loading each clip from the bundle "v_" plus
 * that name, as found through the voice config for an id. Types 0 and 1 keep only the clip and
 * unload their bundle at once while keeping its loaded objects. Type 2 (fight sounds) keeps the
 * bundle as well, so it can be released later through ResourceBundlePool.
 */
using System.Collections.Generic;
using Data.Beans;
using System;
using UnityEngine;
using Data.Pool;
using UnityEngine.Networking;

public class AudioAssetManager : SingletonTemplate<AudioAssetManager>
{
    class AudioClipData
    {
        public AudioClip clip;
        public AssetBundle ab;
        public string abName;

        /// <summary>
        /// abName already carries the "v_" prefix, so the pool is asked to unload
        /// "v_&lt;name&gt;.unity3d".
        /// </summary>
        public void Destroy()
        {
            clip = null;
            ResourceBundlePool.UnloadBundle(abName + ".unity3d", ab);
        }
    }
    private Dictionary<string, AudioClipData> fightAudioAsset = new Dictionary<string, AudioClipData>();
    private Dictionary<string, AudioClip> gameAudioAsset = new Dictionary<string, AudioClip>();

    //这个方法只能返回，资源
    public AudioClip GetAudioClip(int audioId)
    {
        var config = BeanFactory.getVoiceBean(audioId);
        if(config == null)
        {
            return null;
        }
        int type = config.t_type;
        string abName = config.t_voicename.ToLower();
        switch (type)
        {
            case 0://背景音乐，直接用相应场景的资源包加载，退出场景，直接释放资源
				if (gameAudioAsset.ContainsKey(abName))
					return gameAudioAsset[abName];
                break;
            case 1://音效，就用相应场景的资源包加载，退出场景，直接释放资源
				if (gameAudioAsset.ContainsKey(abName))
					return gameAudioAsset[abName];
                break;
            case 2://音效，战斗音效不能直接释放资源
				if(fightAudioAsset.ContainsKey(abName))
                {
                    return fightAudioAsset[abName].clip;
                }
                break;
            default:
                break;
        }
        // Any type other than 0, 1 or 2 falls through to this load on every call and is never
        // cached.
        var assetBundleName = "v_" + abName;
        AssetBundle ab = ResourceBundlePool.LoadSingleAssetBundle(assetBundleName);
        if (ab == null)
        {
            Logger.ExcelErr("找不到音效文件,文件名:" + abName);
            return null;
        }
        var clip = ab.LoadAsset<AudioClip>(abName);        
        switch (type)
        {
            case 0:
				gameAudioAsset.Add(abName, clip);
                // Unload(false) frees the bundle but keeps the clip that was just loaded, so the
                // cached clip stays playable.
                ab.Unload(false);
                break;
            case 1:
				gameAudioAsset.Add(abName, clip);
                ab.Unload(false);
                break;
            case 2:
                AudioClipData d = new AudioClipData();
                d.ab = ab;
                d.clip = clip;
                d.abName = assetBundleName;
				fightAudioAsset.Add(abName, d);
                break;
            default:
                break;
        }
        return clip;
    }

    public  void DestroyFightAudioClipAsset(string  abName)
    {
        AudioClipData info = null;
        if (!fightAudioAsset.TryGetValue(abName, out info))
            return;       
        info.Destroy();
        fightAudioAsset.Remove(abName);
    }

		public void DestroyGameAudioClipAsset(string abName)
		{
			AudioClip info = null;
			if (!gameAudioAsset.TryGetValue(abName, out info))
				return;
			// Removes only the cache entry. The bundle was already unloaded when the clip was
			// cached.
			info = null;
			if (gameAudioAsset.ContainsKey(abName))
				gameAudioAsset.Remove (abName);
		}

    public void DestroyAllFightAudioClipAb()
    {
        // Background music is stopped first, before the fight bundles are unloaded below.
        SingletonBehaviour<AudioManager>.Singleton.stopBgmVoice();             
        foreach (var info in fightAudioAsset)
        {
            info.Value.Destroy();
        }
        fightAudioAsset.Clear();
        // After the cache is cleared, the collector and UnloadUnusedAssets can free clips that
        // nothing references any more.
        GC.Collect();
        Resources.UnloadUnusedAssets();
    }
}
