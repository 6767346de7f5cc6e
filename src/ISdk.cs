/// <summary>
/// The platform SDK that SDKFactory hands out (AndroidSdk on Android, SDKNull elsewhere): photos,
/// push (JPush), analytics start, payment apps and quitting.
/// </summary>
public interface ISdk
{
    void InitPush(string gameobject);
    bool IsPushStopped();
    void StopPush();
    void ResumePush();
    void initTalkingData();
    void Quit();
    void TakePhoto();
    void OpenAlbum();
    void TakePhotoFull();
    void OpenAlbumFull();
    bool IsWXInstalled();
    bool IsAlipayInstalled();
}
