using System.Collections.Generic;
using Message;

/// <summary>
/// The VIP cards (CardType): days left and whether today's reward was claimed, per card.
/// ResCardInfo.op says why it came: 0 sync, 1 bought, 2 reward claimed.
/// </summary>
public class CardService : BaseService<CardService>
{
    private Dictionary<int, VipCardInfo> mCards = new Dictionary<int, VipCardInfo>();

    public override void initService()
    {
        base.initService();
        removeMsgReceiver<ResCardInfo>(resCardInfo);
        addMsgReceiver<ResCardInfo>(resCardInfo);
    }

    public override void clear(BaseEvent evt)
    {
        base.clear(evt);
        mCards.Clear();
    }

    private void resCardInfo(RMessage rMsg)
    {
        ResCardInfo msg = rMsg.deserialize<ResCardInfo>();
        // The event names the card that came, as WindowVipCard reads it.
        int type = 0;
        foreach (VipCardInfo card in msg.cards)
        {
            mCards[card.type] = card;
            type = card.type;
        }
        int evt = msg.op == 1 ? GameEvent.BUY_VIP_CARD_SUCCEED
            : msg.op == 2 ? GameEvent.GET_VIP_CARD_AWARD_SUCCEED : GameEvent.INIT_VIP_CARD_SUCCEED;
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(evt, type);
    }

    /// <summary>Days left on the card, 0 when the player does not own it.</summary>
    public int getPlayerIsHaveVipCardByType(int type)
    {
        VipCardInfo card;
        return mCards.TryGetValue(type, out card) ? card.day : 0;
    }

    public bool getPlayerIsGetVipCardAwardByType(int type)
    {
        VipCardInfo card;
        return mCards.TryGetValue(type, out card) && card.isGet;
    }

    /// <summary>True when an owned card's reward is still unclaimed today.</summary>
    public bool getPlayerIsCanGetVipCardAward()
    {
        foreach (VipCardInfo card in mCards.Values)
        {
            if (card.day > 0 && !card.isGet) return true;
        }
        return false;
    }

    public void reqBuyCard(int type)
    {
        ReqBuyCard req = new ReqBuyCard();
        req.type = type;
        sendMessage(req);
    }

    /// <summary>Claims today's reward of the card.</summary>
    public void reqCardInfo(int type)
    {
        ReqCardInfo req = new ReqCardInfo();
        req.type = type;
        sendMessage(req);
    }
}
