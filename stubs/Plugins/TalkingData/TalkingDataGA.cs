// Stand-in for the TalkingData Game Analytics Unity plug-in (TalkingDataGA, TDGAAccount, TDGAMission,
// TDGAVirtualCurrency): there is no analytics service here, so every call is accepted and nothing is sent.
using System.Collections.Generic;

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId) { }
    public static void OnEnd() { }
    public static void OnKill() { }
    public static void OnEvent(string actionId, Dictionary<string, object> parameters) { }
}

public class TDGAAccount
{
    public static TDGAAccount SetAccount(string accountId) { return new TDGAAccount(); }
    public void SetAccountName(string accountName) { }
    public void SetLevel(int level) { }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) { }
    public static void OnCompleted(string missionId) { }
    public static void OnFailed(string missionId, string cause) { }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType) { }
    public static void OnChargeSuccess(string orderId) { }
}
