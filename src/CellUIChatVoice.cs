/*
 * A chat row for voice messages; onShow only stores the VoiceData passed as its first data item,
 * and the cell looks up no components.
 */
using UnityEngine;
using UnityEngine.UI; 
using Data.Beans;
using Message;

public class CellUIChatVoice : SampleUICell
{
    /// <summary>
    /// Holds the voice message, the sender's data, a time and whether the local player sent it, in
    /// the same shape as CellUIChatWord.TextData.
    /// </summary>
    public class VoiceData
    {
        public ChatVoiceCellData voiceData;
        public ChatPlayerData playerData;
        public long  time;
        public bool isMe;
    }

    VoiceData voiceData;

    public CellUIChatVoice()
    {

    }

    protected override void addListeners()
    {
        base.addListeners();
        
    }

    protected override void onShow()
    {
        base.onShow();
        if (mDatas != null)
        {
            if (mDatas[0] is VoiceData)
            {
                voiceData = mDatas[0] as VoiceData;
            }
        }
    }
}
