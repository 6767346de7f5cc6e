/*
 * Bridges rune network messages and RuneSystem. initService registers four response handlers, and
 * each one deserializes its reply and passes the data to RuneSystem: the bag contents, rune
 * changes, a hero's rune page, or an unlocked hole. The req methods only build and send requests
 * for selling, inserting and removing runes and for unlocking holes. None of them changes local
 * state, which is updated only by the response handlers when replies arrive.
 */
using System.Collections.Generic;
using Message;

public class RuneService : BaseService<RuneService>
{

    //－－－－－－－－－－－－－－－ 注册网络消息 －－－－－－－－－－－－－－－－－
    public override void initService()
    {
        base.initService();

        //符文背包返回
        removeMsgReceiver<ResRuneBagInfo>(resRuneBagInfo);
        addMsgReceiver<ResRuneBagInfo>(resRuneBagInfo);
        //符文更新 添加 更改 移除
        removeMsgReceiver<ResUpdateSune>(resUpdateSune);
        addMsgReceiver<ResUpdateSune>(resUpdateSune);
        //更改符文页
        removeMsgReceiver<ResUpdateHeroRune>(resUpdateHeroRune);
        addMsgReceiver<ResUpdateHeroRune>(resUpdateHeroRune);
        //解锁符文孔
        removeMsgReceiver<ResUnLockRuneRes>(resUnLockRuneRes);
        addMsgReceiver<ResUnLockRuneRes>(resUnLockRuneRes);
    }

    //解锁符文孔
    private void resUnLockRuneRes(RMessage rMsg)
    {
        ResUnLockRuneRes res = rMsg.deserialize<ResUnLockRuneRes>();
        // The unlock is applied only when the server reply comes in, not when reqUnLockRune is
        // sent.
        RuneSystem.Singleton.UnlockRuneUnit(res.heroId,res.holeId);
    }

    //更改符文页
    private void resUpdateHeroRune(RMessage rMsg)
    {
        ResUpdateHeroRune res = rMsg.deserialize<ResUpdateHeroRune>();
        Dictionary<int,int> dataCache = new Dictionary<int, int>();
        // Turns the hole list into holeId-to-runeId pairs for UpdateRunePage; Dictionary.Add
        // throws if the same holeId appears twice.
        foreach (ResUpdateHeroRune.RuneHoleInfo holeInfo in res.holes)
        {
            dataCache.Add(holeInfo.holeId,holeInfo.runeId);
        }
       
        RuneSystem.Singleton.UpdateRunePage(res.heroId,dataCache);
    }

  
    //符文背包返回
    private void resRuneBagInfo(RMessage rMsg)
    {
        Message.ResRuneBagInfo res = rMsg.deserialize<Message.ResRuneBagInfo>();
        RuneSystem.Singleton.SetRuneBagData(res.runes);
    }
    //符文更新 添加 更改 移除
    private void resUpdateSune(RMessage rMsg)
    {
        Message.ResUpdateSune res = rMsg.deserialize<Message.ResUpdateSune>();
        // The whole runes list from the message is passed on in one call, and
        // RuneSystem.UpdateRune handles adding, changing and removing.
        RuneSystem.Singleton.UpdateRune(res.runes);
    }

    //出售符文 请求
    public void reqSellSune(int runeId, int count)
    {
        Message.ReqSellSune req = new Message.ReqSellSune();
        req.runeId = runeId;
        req.count = count;
        sendMessage(req);
    }
    //出售多个符文
    public void reqSellSuneMore(List<int> runeIds)
    {
        Message.ReqSellSuneMore req = new Message.ReqSellSuneMore();
        // All ids go out in a single request rather than one reqSellSune call per rune.
        req.runeIds.AddRange(runeIds);
        sendMessage(req);
    }
  

    //符文镶嵌
    public void reqInsertSune(int heroId,int holeId,int runeId)
    {
        Message.ReqInsertSune req = new Message.ReqInsertSune();
        req.heroId = heroId;
        req.holeId = holeId;
        req.runeId = runeId;
        sendMessage(req);
    }

    //符文卸载
    public void reqCancellSune(int heroId ,List<int> holeId)
    {
        Message.ReqCancellSune req = new Message.ReqCancellSune();
        // Several holes of one hero can be cleared by a single request.
        req.holeIds.AddRange(holeId);
        req.heroId = heroId;
        sendMessage(req);
        
    }

    //符文孔解锁
    public void reqUnLockRune(int heroId ,int holdId)
    {
        Message.ReqUnLockRune req = new Message.ReqUnLockRune();
        req.holeId = holdId;
        req.heroId = heroId;
        sendMessage(req);
    }




    
}
