/*
 * Requests ranking lists from the server and caches each reply in dicAllRank, grouped by the rank
 * bean's t_group and keyed inside each group by its t_id. reqGetRank sends the request and stores
 * a callback for ResRanks. resRanks caches the result and then runs that callback.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using Message;
using Com.Proto;

public class RankService : BaseService<RankService>
{
    public Dictionary<int, RankingData> dicAllRank;

    private long lastTime;
    private long nowTime;

    public RankService()
    {
        dicAllRank = new Dictionary<int, RankingData>();
    }

    public override void initService()
    {
        base.initService();
        removeMsgReceiver<ResRanks>(resRanks);
        addMsgReceiver<ResRanks>(resRanks);
    }

    //请求排行榜信息
    public void reqGetRank(int type , Action callback)
    {
        ReqGetRank req = new ReqGetRank();
        req.type = type;
        sendMessage(req);
      
        // The callback is registered after sending, and resRanks runs it even when checkRankData
        // drops the data.
        addCallback<ResRanks>(callback);

    }


    private void resRanks(RMessage msg)
    {
        ResRanks res = msg.deserialize<ResRanks>();
        // nowTime records when the latest ranking reply arrived.
        nowTime = TimeUtils.currentSeconds();
            
        checkRankData(res.type, res.ranks);
        executeCallback<ResRanks>();
    }

    //缓存排行榜信息
    void checkRankData(int type, List<RankerInfo> list)
    {
        // A type without a rank bean is ignored, so its list is not cached.
        t_rankBean bean = BeanFactory.getRankBean(type);
        if (bean == null)
        {
            return;
        }
        RankingData rankDatas = null;
        // An existing group gets its t_id entry replaced. For example, two types that share group
        // 5 with t_id 1 and 2 end up as two lists under dicAllRank[5].
        if (dicAllRank.ContainsKey(bean.t_group))
        {

            dicAllRank.TryGetValue(bean.t_group, out rankDatas);
            if (rankDatas.dicRank.ContainsKey(bean.t_id))
            {
                rankDatas.dicRank.Remove(bean.t_id);
            }
            rankDatas.dicRank.Add(bean.t_id, list);
        }
        else
        {
            rankDatas = new RankingData(bean.t_id, list);
            dicAllRank.Add(bean.t_group, rankDatas);
        }
    }


}

/// <summary>
/// Holds every cached list of one rank group by sub-type id; the constructor seeds it with the
/// first list received for that group.
/// </summary>
public class RankingData
{

    public Dictionary<int, List<RankerInfo>> dicRank = new Dictionary<int, List<RankerInfo>>();
    public RankingData(int rankSubType, List<RankerInfo> list)
    {
        dicRank.Add(rankSubType, list);
    }
}
