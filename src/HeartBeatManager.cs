using Message;

/// <summary>
/// Sends ReqHeartBeat every INTERVAL seconds of game time while connected, from Init (after the
/// connect) until stop. The reply's round trip, in milliseconds, is the ping shown by the battle
/// (event 101082) and the money bar.
/// </summary>
public class HeartBeatManager : SingletonTemplate<HeartBeatManager>
{
    public const float INTERVAL = 10f;
    private bool mRunning;
    private float mElapsed;
    private long mSentAt;

    public void Init()
    {
        mRunning = true;
        mElapsed = 0f;
        MessageUtils.removeNetworkListener((int)ResHeartBeat.MsgID.eMsgID, resHeartBeat);
        MessageUtils.addNetworkListener((int)ResHeartBeat.MsgID.eMsgID, resHeartBeat);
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
        mSentAt = TimeUtils.currentMilliseconds(false);
        NetworkManager.Singleton.send(new SMessage((int)ReqHeartBeat.MsgID.eMsgID, req));
    }

    private void resHeartBeat(RMessage rMsg)
    {
        int ping = (int)(TimeUtils.currentMilliseconds(false) - mSentAt);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101082, ping);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(EventType.Change_NetPing_Info, ping);
    }
}
