/*
 * Records a short voice greeting, plays it back and uploads it. `voice` holds the saved greeting
 * passed in as a byte array. A new take comes through `SpeakManager` into `recordEnd` as gzipped
 * bytes in `newBtye`, with its clip in `newClip`. While recording, `onUpdate` advances the timer
 * text and slider and stops the recording after 10 seconds. Uploading goes through
 * `PlayerService`, and the `PushVoiceIsSuc` event reports the result. On success the new bytes
 * become the player's voice and are broadcast before the window closes.
 */
using Data;
using Data.Beans;
using Data.Containers;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Message;

public class WindowRecordingVoice : BaseUIWindow 
{
	private Button mBtnClose;
	private Button mBtnPush;
	private Text mTxtTime;
	private Slider mCom_Slider;
	private Button mBtnPlay;
	private Button mBtnEnd;
	private Button mBtnRecording;
    
    /// <summary>
    /// Gzipped bytes of the latest accepted recording; null until a clip of at least 1 second has
    /// been recorded.
    /// </summary>
    private byte[] newBtye;
    private AudioClip newClip;

    private bool isHaveMicroPhonePermission;
    private bool isHaveMicroPhone;
    private bool startRecord;

    private long startTime;
    private long endTime;
    /// <summary>
    /// The saved greeting; it is set from the window parameter, then replaced by a successful
    /// upload.
    /// </summary>
    private byte[] voice;
    private long time;

    public WindowRecordingVoice()
    {
    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnClose = getComponent<Button>("com_Btn_close");
		mBtnPush = getComponent<Button>("com_Btn_push");
		mTxtTime = getComponent<Text>("txt_time");
		mCom_Slider = getComponent<Slider>("com_Slider_time");
		mBtnPlay = getComponent<Button>("com_Btn_play");
		mBtnEnd = getComponent<Button>("com_Btn_end");
		mBtnRecording = getComponent<Button>("com_Button_recording");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        mBtnPush = null;
		mTxtTime = null;
        mCom_Slider = null;
        mBtnPlay = null;
        mBtnEnd = null;
        mBtnRecording = null;

        newBtye = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
        addButtonListener(mBtnPush, onBtnPushClick);
        addButtonListener(mBtnPlay, onBtnPlayClick);
        addButtonListener(mBtnEnd, onBtnEndClick);
        addButtonListener(mBtnRecording, onBtnRecordingClick);
        SingletonTemplate<GED>.Singleton.ED.addListener((int)ED.PushVoiceIsSuc, pushVoiceIsSuc);

    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)ED.PushVoiceIsSuc, pushVoiceIsSuc);
    }

    void pushVoiceIsSuc(BaseEvent e)
    {
        if (e != null && e.Data is bool)
        {
            bool isSuc = (bool)e.Data;
            if (isSuc)
            {
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow((ushort)SYSTIP.WindowRecordingVoicePushSuc);
                // On success the pending bytes become the stored voice, the pending state is
                // cleared, and `BroadcastVoice` carries the bytes to listeners such as the
                // player-info window's `setVoice`.
                SingletonTemplate<PlayerInfo>.Singleton.setVoice(newBtye);
                voice = newBtye;
                newClip = null;
                newBtye = null;
				SingletonTemplate<GED>.Singleton.ED.dispatchEvent ((int)ED.BroadcastVoice,voice);
                onClose();
            }
            else
            {
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow((ushort)SYSTIP.WindowRecordingVoicePush);
            }

        }
    }

    protected override void onShow()
    {
        base.onShow();
        if (mWinParam != null && mWinParam is byte[])
        {
            voice = mWinParam as byte[];
        }
        init();
    }

    private void init()
    {
        if (voice == null)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow((ushort)SYSTIP.WindowRecordingVoiceNoVoice);
        }
        // Play is enabled only when a saved greeting exists; push stays disabled until a recording
        // is ended.
        mBtnPlay.interactable = voice != null;
        mBtnEnd.gameObject.SetActive(false);
        mBtnPush.interactable = false;

        // Microphone permission and device presence are read only here, on show; a change made
        // while the window is open is seen only after reopening.
        if(Application.HasUserAuthorization (UserAuthorization.Microphone))
        {
            isHaveMicroPhonePermission = true;
            if(Microphone.devices.Length > 0)
            {
                isHaveMicroPhone = true;
            }else{
                isHaveMicroPhone = false;
            }
        }else{
            isHaveMicroPhonePermission = false;
        }
		
        mCom_Slider.value = 0;
        // Resets the timer text to "0:0".
        setText(mTxtTime, string.Format("{0}:{1}", 0, 0));
    }
    
    void onBtnPlayClick()
    {
        // Plays the new take when `recordEnd` has accepted one; otherwise the saved greeting is
        // played.
        if (newClip == null || newBtye ==null)
        {
            //播放原始留声
            if (voice == null)
            {
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow((ushort)SYSTIP.WindowRecordingVoicePlayNoVoice);
            }
            SingletonBehaviour<AudioManager>.Singleton.playServiceVoice(voice);
        }
        else
        {
            //播放刚录制的
            SingletonBehaviour<AudioManager>.Singleton.playChatVoice(newClip);
        }
        
    }

    void onBtnRecordingClick()
    {
        if(isHaveMicroPhonePermission == false)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow((ushort)SYSTIP.WindowRecordingVoicePermissionIsDenied);
            return;
        }
        if(isHaveMicroPhone == false)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow((ushort)SYSTIP.WindowRecordingVoiceMicErr);
            return;
        }
        setText(mTxtTime, string.Format("{0}:{1}", 0, 0));
        mCom_Slider.value = 0;
        startRecord = true;
        startTime = TimeUtils.currentMilliseconds();
        mBtnPush.interactable = false;
        mBtnEnd.gameObject.SetActive(true);
        mBtnRecording.gameObject.SetActive(false);

        // `recordEnd` is the callback that receives the raw bytes and clip when recording
        // finishes.
        SpeakManager.Singleton.StartSpeak(recordEnd);
    }

    void onBtnEndClick()
    {
        SpeakManager.Singleton.StopSpeak();
        // Push is enabled even if `recordEnd` will reject the clip; `onBtnPushClick` then stops on
        // a null `newBtye`.
        mBtnPush.interactable = true; //有录音结束录制
        mBtnEnd.gameObject.SetActive(false);
        mBtnRecording.gameObject.SetActive(true);
        startRecord = false;
    }

    void onBtnPushClick()
    {
        // An array `==` compares references, so this rejects a missing take, or bytes that are the
        // same array as the player's stored voice.
        if (newBtye == null || newBtye == SingletonTemplate<PlayerInfo>.Singleton.voice)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow((ushort)SYSTIP.WindowRecordingVoiceNoVoiceIsNew);
            return;
        }
        // Clips longer than 11 seconds are refused even though the timer stops recording at 10
        // seconds.
        if (newClip.length > 11)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow((ushort)SYSTIP.WindowRecordingVoiceVoiceIsOver);
            return;
        }
        SingletonTemplate<PlayerService>.Singleton.reqPushVoiceData(newBtye);
    }
    
    void recordEnd(byte[] bts, AudioClip clip)
    {
        // A clip shorter than 1 second shows a tip and leaves any earlier take in place.
        if (clip.length < 1)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow((ushort)SYSTIP.WindowRecordingVoiceVoiceIsNoLone);
            return;
        }

        // Only the gzipped form is kept; this is what is uploaded and stored.
        newBtye = GZip.zip(bts);
        newClip = clip;
        mBtnPlay.interactable = true;
    }

    public override void onUpdate(float deltaTime)
    {
        base.onUpdate(deltaTime);
        if (startRecord == false) return;
        endTime = TimeUtils.currentMilliseconds();
        time = endTime - startTime;
        // Recording stops once 10 seconds pass, which clears `startRecord`; the text and slider
        // below still show that last value.
        if ((time / 1000.0f) >= 10)
        {
            onBtnEndClick();
        }
		setText(mTxtTime, (time/1000.0f).ToString("0.0"));
        // The slider runs from 0 to 1 over 10 seconds. For example, 4500 ms shows "4.5" and sets
        // the slider to 0.45.
        mCom_Slider.value = time / 10000.0f;
    }
}
