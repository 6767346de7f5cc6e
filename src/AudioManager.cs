using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the game's sounds: the looping background music, one-shot voices and effects by t_voice
/// id (clips through AudioAssetManager), and chat/greeting voices. The background volume is the
/// bgm source's volume and the effect volume is otherAudioVolume; both start from the values
/// WindowSystemSetting saved ("BGMVolume", "SoundVolume").
/// </summary>
public class AudioManager : SingletonBehaviour<AudioManager>
{
    public static AudioManager Inst
    {
        get { return Singleton; }
    }

    AudioSource mBgmAudio;
    AudioSource mChatAudio;
    float mOtherVolume = -1f;

    public AudioSource bgmAudio
    {
        get
        {
            if (mBgmAudio == null)
            {
                mBgmAudio = CreateSource(true);
                mBgmAudio.volume = LoadVolume("BGMVolume");
            }
            return mBgmAudio;
        }
    }

    public float otherAudioVolume
    {
        get
        {
            if (mOtherVolume < 0f)
            {
                mOtherVolume = LoadVolume("SoundVolume");
            }
            return mOtherVolume;
        }
        set
        {
            mOtherVolume = Mathf.Clamp01(value);
            if (mChatAudio != null)
            {
                mChatAudio.volume = mOtherVolume;
            }
        }
    }

    AudioSource CreateSource(bool loop)
    {
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.playOnAwake = false;
        source.loop = loop;
        return source;
    }

    static float LoadVolume(string key)
    {
        float v;
        if (SingletonTemplate<PlayerLocalSetting>.Singleton.hasDataInJson(key)
            && float.TryParse(SingletonTemplate<PlayerLocalSetting>.Singleton.getData(key), out v))
        {
            return Mathf.Clamp01(v);
        }
        return 1f;
    }

    /// <summary>
    /// Plays a voice or effect once (or looping) at a position, or at the followed object's position;
    /// onEnd runs when it has finished, or at once when there is no clip to play.
    /// </summary>
    public void playVoice(int voiceId, bool loop, Vector3? position = null, Transform follow = null, Action onEnd = null)
    {
        AudioClip clip = SingletonTemplate<AudioAssetManager>.Singleton.GetAudioClip(voiceId);
        if (clip == null)
        {
            if (onEnd != null) onEnd();
            return;
        }
        GameObject go = new GameObject("voice_" + voiceId);
        go.transform.position = follow != null ? follow.position : (position.HasValue ? position.Value : Vector3.zero);
        AudioSource source = go.AddComponent<AudioSource>();
        source.playOnAwake = false;
        source.loop = loop;
        source.clip = clip;
        source.volume = otherAudioVolume;
        source.Play();
        if (!loop)
        {
            StartCoroutine(FinishVoice(go, clip.length, onEnd));
        }
    }

    IEnumerator FinishVoice(GameObject go, float length, Action onEnd)
    {
        yield return new WaitForSeconds(length);
        Destroy(go);
        if (onEnd != null) onEnd();
    }

    public void playBgmVoice(int voiceId)
    {
        AudioClip clip = SingletonTemplate<AudioAssetManager>.Singleton.GetAudioClip(voiceId);
        if (clip == null)
        {
            return;
        }
        bgmAudio.clip = clip;
        bgmAudio.Play();
    }

    public void stopBgmVoice()
    {
        bgmAudio.Stop();
    }

    /// <summary>
    /// Loads a map's background music (its t_voice id as text) before the scene, so the battle can
    /// start it without waiting.
    /// </summary>
    public void loadClipBeforeLoadScene(string bgm)
    {
        int voiceId;
        if (int.TryParse(bgm, out voiceId))
        {
            SingletonTemplate<AudioAssetManager>.Singleton.GetAudioClip(voiceId);
        }
    }

    /// <summary>
    /// Plays a player's greeting as the server keeps it (zipped samples); nothing when there is none.
    /// </summary>
    public void playServiceVoice(byte[] voice)
    {
        if (voice == null || voice.Length == 0)
        {
            return;
        }
        playChatVoice(SingletonBehaviourTemp<SpeakManager>.Singleton.BytesToAudioClip(voice));
    }

    public void playChatVoice(AudioClip clip)
    {
        if (clip == null)
        {
            return;
        }
        if (mChatAudio == null)
        {
            mChatAudio = CreateSource(false);
        }
        mChatAudio.Stop();
        mChatAudio.clip = clip;
        mChatAudio.volume = otherAudioVolume;
        mChatAudio.Play();
    }

    public void stopChatAudioPlay()
    {
        if (mChatAudio != null)
        {
            mChatAudio.Stop();
        }
    }
}
