/*
 * Records microphone audio and converts it to and from bytes. StartSpeak stores a single callback
 * and runs the Run coroutine. Run records until the configured seconds pass or StopSpeak sets the
 * flag, then EndSpeak encodes the clip as one byte per sample and hands the bytes and the clip to
 * the callback. BytesToAudioClip reverses this for gzip-compressed bytes, assuming mono at
 * FREQUENCY.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// 录音
/// </summary>
public class SpeakManager : SingletonBehaviourTemp<SpeakManager>
{
    //采样频率
    private const int FREQUENCY = 16500;

    /// <summary>
    /// aduidoClip处理完成
    /// </summary>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public delegate void ByteDdlegate(byte[] bts,AudioClip clip);
    /// <summary>
    /// Holds a single callback; AddEvent replaces it instead of adding to it.
    /// </summary>
    ByteDdlegate audioByteEvent;

    private bool stopSpeak;

    /// <summary>
    /// 将Byte转换为AudioClip
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public AudioClip BytesToAudioClip(byte[] data)
    {
        //解压
        byte[] unzipped = GZip.unzip(data);
        // The decompressed bytes are read as one mono channel at FREQUENCY with a gain of 1.
        return BytesToAudioClip(unzipped, 1, FREQUENCY, 1f);
    }
    /// <summary>
    /// AudioClip转换成byte[]
    /// </summary>
    /// <param name="clip"></param>
    /// <returns></returns>
    public byte[] AudioClipToBytes(AudioClip clip)
    {
        float[] samples = new float[clip.samples * clip.channels];
        clip.GetData(samples, 0); //Get Data

        // One byte per sample per channel, so a 10-second mono clip at 16500 Hz gives 165000
        // bytes. The clip's whole length is encoded even when recording stopped early.
        byte[] data = new byte[clip.samples * clip.channels];
        for (int n = 0; n < samples.Length; n++)
        {
            // Each float becomes an unsigned byte centred on 127, clamped to 0..255. For example,
            // 0.5 gives 64+127=191, 1.0 gives 255, and -1.0 gives -1, which is clamped to 0.
            float tempFloat = samples[n] * 128;
            int tempInt = Mathf.RoundToInt(tempFloat);
            tempInt += 127;
            if (tempInt < 0) tempInt = 0;
            if (tempInt > 255) tempInt = 255;
            data[n] = (byte)tempInt;
        }
        return data;
    }
    /// <summary>
    /// 开始录音
    /// </summary>
    /// <param name="callback"></param>
    public void StartSpeak( SpeakManager.ByteDdlegate endRecordCallBack)
    {
        stopSpeak = false;
        // The recording length in seconds is read from global setting 1039.
        int seconds = BeanFactory.getGlobalBean(1039).t_int_param;
        StartCoroutine(Run(seconds));
        // The callback is stored right after the coroutine starts. The coroutine only reads it
        // after at least one frame, so it is in place by then.
        AddEvent(endRecordCallBack);
    }
    /// <summary>
    /// 停止录音
    /// </summary>
    public void StopSpeak()
    {
        stopSpeak = true;
    }

    /// <summary>
    /// 添加事件
    /// </summary>
    /// <param name="audioByteEvent"></param>
    public void AddEvent(SpeakManager.ByteDdlegate audioByteEvent)
    {
        // Replaces any earlier callback.
        this.audioByteEvent = audioByteEvent;
    }
    /// <summary>
    /// Byte转换AudioClip
    /// </summary>
    /// <param name="data"></param>
    /// <param name="channels"></param>
    /// <param name="frequency"></param>
    /// <param name="gain"></param>
    /// <returns></returns>
    private AudioClip BytesToAudioClip(byte[] data, int channels, int frequency, float gain)
    {
        float[] floatData = new float[data.Length];
        for (int i = 0; i < floatData.Length; i++)
        {
            int d = data[i];
            // This reverses AudioClipToBytes: 191 gives (191-127)/128 = 0.5 before gain.
            d -= 127;
            floatData[i] = ((float)d / 128F) * gain;
        }
        AudioClip res = AudioClip.Create("clip", floatData.Length, channels, frequency, false);
        res.SetData(floatData, 0);
        return res;
    }

    /// <summary>
    /// 录音协程
    /// </summary>
    /// <param name="seconds"></param>
    /// <returns></returns>
    private IEnumerator Run(int seconds)
    {
        AudioClip ac = null;
        try
        {
            // null selects the default device. The clip does not loop and lasts seconds at
            // FREQUENCY. If the start throws, the error is logged and ac stays null.
            ac = Microphone.Start(null, false, seconds, FREQUENCY);
        }
        catch (Exception e)
        {
            Logger.err(e.Message);
        }
        float timer = Time.time;
        // Waits one frame at a time until more than seconds have passed since the start, or until
        // StopSpeak sets stopSpeak.
        while (seconds >= Time.time - timer && !stopSpeak)
        {
            yield return new WaitForEndOfFrame();
        }
        //结束录音
        Microphone.End(null);
        // When no clip was obtained, the callback is not called.
        if (ac == null)
        {
            Logger.err("AudioClip Is Null");
            yield break;
        }
        EndSpeak(ac);
    }
    /// <summary>
    /// 结束录音
    /// </summary>
    private void EndSpeak(AudioClip ac)
    {
        // With no callback registered, the clip is not encoded at all.
        if (audioByteEvent == null) return;
        byte[] bytearr = AudioClipToBytes(ac);
        audioByteEvent(bytearr, ac);
    }
}
