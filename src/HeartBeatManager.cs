using Message;

/// <summary>
/// Sends ReqHeartBeat every INTERVAL seconds of game time while connected, from Init (after the
/// connect) until stop.
/// </summary>
public class HeartBeatManager : SingletonTemplate<HeartBeatManager>
{
    public const float INTERVAL = 10f;
    private bool mRunning;
    private float mElapsed;

    public void Init()
    {
        mRunning = true;
        mElapsed = 0f;
    }

    public void stop()
    {
        mRunning = false;
    }

    public void update(float deltaTime)
    {
        if (!mRunning || !NetworkManager.Singleton.isConnected()) return;
        mElapsed += deltaTime;
        if (mElapsed < INTERVAL) return;
        mElapsed = 0f;
        ReqHeartBeat req = new ReqHeartBeat();
        req.clientTime = TimeUtils.currentSeconds();
        NetworkManager.Singleton.send(new SMessage((int)ReqHeartBeat.MsgID.eMsgID, req));
    }
}
