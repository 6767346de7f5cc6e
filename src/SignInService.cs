/*
 * Keeps SigninSystem in step with the server's daily and new-player sign-in data. resSignInfo
 * loads the sign list, current day and claimed rewards. Later replies change that same state in
 * place: resSign marks a day signed, resGetAccumulateReward appends a claimed reward, and
 * resGetNewPlayerReward updates a new-player entry and may close its window. The req methods only
 * send, so state changes wait for the replies.
 */
using UnityEngine;

public class SignInService : BaseService<SignInService> {

	public SignInService()
    {

    }

    public override void initService()
    {
        base.initService();
        // All five handlers are removed before any is added, so repeated initialization leaves one
        // registration each.
        removeMsgReceiver<Message.ResSignInfo>(resSignInfo);
        removeMsgReceiver<Message.ResSign>(resSign);
        removeMsgReceiver<Message.ResGetAccumulateReward>(resGetAccumulateReward);

        removeMsgReceiver<Message.ResNewPlayerSignInfo>(resNewPlayerSignInfo);
        removeMsgReceiver<Message.ResGetNewPlayerReward>(resGetNewPlayerReward);

        addMsgReceiver<Message.ResSignInfo>(resSignInfo);
        addMsgReceiver<Message.ResSign>(resSign);
        addMsgReceiver<Message.ResGetAccumulateReward>(resGetAccumulateReward);

        addMsgReceiver<Message.ResNewPlayerSignInfo>(resNewPlayerSignInfo);
        addMsgReceiver<Message.ResGetNewPlayerReward>(resGetNewPlayerReward);

        SingletonBehaviour<WaitData>.Singleton.AddStartUpWait((int)OP.C2S.Sign);
        SingletonBehaviour<WaitData>.Singleton.AddEndWait((int)OP.S2C.Sign);
    }

    public void reqSign(int type)
    {
        Message.ReqSign msg = new Message.ReqSign();
        msg.type = type;
        sendMessage(msg);
    }

    public void reqGetAccumulateReward(int id)
    {
        Message.ReqGetAccumulateReward msg = new Message.ReqGetAccumulateReward();
        msg.rewardId = id;
        sendMessage(msg);
    }

    public void reqGetNewPlayerReward(int id)
    {
        Message.ReqGetNewPlayerReward msg = new Message.ReqGetNewPlayerReward();
        msg.id = id;
        sendMessage(msg);
    }

    private void resSignInfo(RMessage msg)
    {
        Message.ResSignInfo message = msg.deserialize<Message.ResSignInfo>();
        SingletonTemplate<SigninSystem>.Singleton.curDay = message.curDay;
        // signList is the list object taken from the message, so resSign later edits the entries
        // from this reply.
        SingletonTemplate<SigninSystem>.Singleton.signList = message.signInfo;
        // curMonth comes from the first entry whose id has a sign-in bean. Entries without one are
        // skipped, and if none has a bean, curMonth keeps its previous value.
        foreach (Message.SignInfo info in SingletonTemplate<SigninSystem>.Singleton.signList)
        {
            Data.Beans.t_signinBean bsBean = BeanFactory.getSignBean(info.id);
            if (bsBean != null)
            {
                SingletonTemplate<SigninSystem>.Singleton.curMonth = bsBean.t_month;
                break;
            }
        }
        // curMonthAward takes the reply's rewardId collection, which resGetAccumulateReward later
        // appends to.
        SingletonTemplate<SigninSystem>.Singleton.curMonthAward = message.rewardId;

        SingletonTemplate<SigninSystem>.Singleton.addPopWindow();

    }

    private void resSign(RMessage msg) 
    {
        Message.ResSign message = msg.deserialize<Message.ResSign>();
        // Relies on signList from resSignInfo. The first entry whose id equals signDay gets state
        // 1. If none matches, nothing changes, but signChange is still dispatched.
        foreach (Message.SignInfo info in SingletonTemplate<SigninSystem>.Singleton.signList)
        {
            if (info.id == message.signDay)
            {
                info.state = 1;
                break;
            }
        }
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)E.EVENT_NOTICE.signChange, null);
    }

    private void resGetAccumulateReward(RMessage msg) 
    {
        Message.ResGetAccumulateReward message = msg.deserialize<Message.ResGetAccumulateReward>();
        SingletonTemplate<SigninSystem>.Singleton.curMonthAward.Add(message.rewardId);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)E.EVENT_NOTICE.signChangeAward, message.rewardId);
    }

    private void resNewPlayerSignInfo(RMessage msg)
    {
        Message.ResNewPlayerSignInfo message = msg.deserialize<Message.ResNewPlayerSignInfo>();
        SingletonTemplate<SigninSystem>.Singleton.newuserSignList = message.newSignInfo;

        SingletonTemplate<SigninSystem>.Singleton.addNewuserSigninPopWindow(message.curDay);
    }
    private void resGetNewPlayerReward(RMessage msg)
    {
        Message.ResGetNewPlayerReward message = msg.deserialize<Message.ResGetNewPlayerReward>();
        SingletonTemplate<SigninSystem>.Singleton.changeSignState(message.id);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)E.EVENT_NOTICE.signChangeNewUser, message.id);
        if (!SingletonTemplate<SigninSystem>.Singleton.getNewsignIsHaveCanGet())
        {
            // Once no new-player reward is left to claim, the window closes after one second. The
            // open check is made at that time because the window may already be closed.
            CoroutineManager.Singleton.delayedCall(1f, delegate()
            {
                if (SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowNewUserSignin))
                {
                    SingletonTemplate<WindowManager>.Singleton.close(WinNames.WindowNewUserSignin);
                }
            });
        }
    }
}
