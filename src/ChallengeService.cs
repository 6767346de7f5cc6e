using Message;

/// <summary>
/// Starts a PVE challenge; the map and battle replies come through MapService.
/// </summary>
public class ChallengeService : BaseService<ChallengeService>
{
    public void reqStartChallenge(int challengeId)
    {
        SingletonTemplate<MapService>.Singleton.challengeId = challengeId;
        ReqStartChallenge req = new ReqStartChallenge();
        req.challengeId = challengeId;
        sendMessage(req);
    }
}
