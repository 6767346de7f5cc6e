// Message ids by name, for the requests and replies that WaitData pairs (OP.C2S request, OP.S2C reply).
// Each value is the eMsgID of the message it names.
public static class OP {
  public enum C2S {
    Range_LookPlayerInfo = (int)Message.ReqPlayerInfo.MsgID.eMsgID,
    Range_BattleReport = (int)Message.ReqBattleReport.MsgID.eMsgID,
    Range_HeroReport = (int)Message.ReqHeroReport.MsgID.eMsgID,
    Recharge = (int)Message.ReqBuyCoin.MsgID.eMsgID,
    Sign = (int)Message.ReqSign.MsgID.eMsgID
  }
  public enum S2C {
    Range_LookPlayerInfo = (int)Message.ResLookPlayerInfo.MsgID.eMsgID,
    Range_BattleReport = (int)Message.ResBattleReport.MsgID.eMsgID,
    Range_HeroReport = (int)Message.ResHeroReport.MsgID.eMsgID,
    Recharge = (int)Message.ResBuyCoinInfo.MsgID.eMsgID,
    Sign = (int)Message.ResSign.MsgID.eMsgID,
    MapAllInfo = (int)Message.ResMapAllInfo.MsgID.eMsgID
  }
}
