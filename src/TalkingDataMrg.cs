using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Reports game events to TalkingData: the player's account, charges, missions (type 0 tasks,
/// type 1 challenges), fight events and times, and mall clicks.
/// </summary>
public class TalkingDataMrg : SingletonTemplate<TalkingDataMrg>
{
    public void initTalkingData()
    {
        PlayerInfo player = SingletonTemplate<PlayerInfo>.Singleton;
        TDGAAccount account = TDGAAccount.SetAccount(player.roleId.ToString());
        account.SetAccountName(player.name);
        account.SetLevel(player.level);
    }

    public void OnChargeRequest(string orderId, int coinId, string price, string paymentType)
    {
        double amount;
        // Invariant culture makes "6.00" parse the same under any locale; an unparsable price
        // reports 0.
        double.TryParse(price, NumberStyles.Float, CultureInfo.InvariantCulture, out amount);
        // The same amount fills both the money and the virtual-currency arguments, in CNY.
        TDGAVirtualCurrency.OnChargeRequest(orderId, coinId.ToString(), amount, "CNY", amount, paymentType);
    }

    public void OnChargeSuccess(string orderId)
    {
        TDGAVirtualCurrency.OnChargeSuccess(orderId);
    }

    static string missionName(int id, int type)
    {
        // Type 1 becomes challenge_<id> and every other type task_<id>; for example, (7, 1) gives
        // challenge_7. Begin, complete and fail share this so their names match.
        return (type == 1 ? "challenge_" : "task_") + id;
    }

    public void onBeginMission(int id, int type)
    {
        TDGAMission.OnBegin(missionName(id, type));
    }

    public void onCompleted(int id, int type)
    {
        TDGAMission.OnCompleted(missionName(id, type));
    }

    public void onFailed(int id, int type)
    {
        TDGAMission.OnFailed(missionName(id, type), "failed");
    }

    public void codingFightEvent(int step, int challengeId)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("step", step);
        parameters.Add("challengeId", challengeId);
        TalkingDataGA.OnEvent("fightEvent", parameters);
    }

    /// <summary>
    /// stage 1: time spent choosing heroes, stage 2: battle length; seconds is the bucket reached.
    /// </summary>
    public void codingFightTime(int fightType, int stage, int seconds)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("fightType", fightType);
        parameters.Add("stage", stage);
        parameters.Add("seconds", seconds);
        TalkingDataGA.OnEvent("fightTime", parameters);
    }

    public void codingMallItemClickToTD(string itemName)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("item", itemName);
        TalkingDataGA.OnEvent("mallItemClick", parameters);
    }
}
