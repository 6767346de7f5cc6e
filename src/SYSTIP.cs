/// <summary>
/// Text ids (t_text) of system tips shown through PublicWindowManager.openTipWindow.
/// </summary>
public enum SYSTIP
{
    /// <summary>
    /// Ids run without gaps from 1301 to 1314, and ids 1301 to 1309 all belong to the voice
    /// recording window.
    /// </summary>
    WindowRecordingVoicePushSuc = 1301,
    WindowRecordingVoicePush = 1302,
    WindowRecordingVoiceNoVoice = 1303,
    WindowRecordingVoicePlayNoVoice = 1304,
    WindowRecordingVoicePermissionIsDenied = 1305,
    WindowRecordingVoiceMicErr = 1306,
    WindowRecordingVoiceNoVoiceIsNew = 1307,
    WindowRecordingVoiceVoiceIsOver = 1308,
    WindowRecordingVoiceVoiceIsNoLone = 1309,
    /// <summary>
    /// The remaining ids serve the fight record window, the zone and head changing.
    /// </summary>
    WindowFightRecordedNoRecord = 1310,
    Zone_Ip_Error = 1311,
    ChangeHeadIsNoSelectIcon = 1312,
    ChangeHeadNoSupport = 1313,
    ChangeHeadReadPhotoError = 1314,
}
