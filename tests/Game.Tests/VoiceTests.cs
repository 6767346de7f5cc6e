/*
 * Loads the tables, builds a fresh scene and a loopback peer, then presses the recording window's
 * buttons in order: record, about 100 ms of frames, end, wait until play is enabled, push. The
 * uploaded bytes are turned back into a clip, and the test checks that it lasts at least one
 * second.
 */
using Message;
using UnityEngine;
using Xunit;

// A voice message recorded in the player's profile and sent to the server.
public class VoiceTests
{
    [Fact]
    public void RecordingIsEncodedAndSent()
    {
        TestSupport.loadTables();
        WindowManager wm = TestSupport.freshScene();
        using (GamePeer peer = new GamePeer())
        {
            wm.open("WindowRecordingVoice", (object)null);
            Transform v = wm.getPanel(UILayer.Popup).Find("WindowRecordingVoice");
            TestSupport.button(v, "com_Button_recording").onClick.Invoke();
            // The condition never holds, so frames run for the full 100 ms while recording.
            TestSupport.pumpUntil(() => false, 100);
            TestSupport.button(v, "com_Btn_end").onClick.Invoke();
            TestSupport.pumpUntil(() => TestSupport.button(v, "com_Btn_play").interactable);
            TestSupport.button(v, "com_Btn_push").onClick.Invoke();

            ReqUploadVoice sent = peer.expect<ReqUploadVoice>();
            Assert.True(SpeakManager.Singleton.BytesToAudioClip(sent.voice).length >= 1f);
        }
    }
}
