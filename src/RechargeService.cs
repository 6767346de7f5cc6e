/*
 * Drives the diamond purchase flow. reqBuyCoin asks the server for an order, and resBuyCoinInfo
 * hands an accepted order to QuickManager for payment and reports it to TalkingDataMrg.
 * reqQuickRechargeState sends the payment outcome back, and resBuyCoinResult reports the server's
 * success notice. reqCancellBuyCoin withdraws a pending order.
 */
using System;
using Message;
using Data;

public class RechargeService : BaseService<RechargeService>
{
    private bool isWx;
    
    public RechargeService()
    {
    }

    //service接受数据
    public override void initService()
    {
        base.initService();

        // 购买钻石返回
        removeMsgReceiver<Message.ResBuyCoinInfo>(resBuyCoinInfo);
        addMsgReceiver<Message.ResBuyCoinInfo>(resBuyCoinInfo);

        // 购买钻石服务器返回
        removeMsgReceiver<Message.ResBuyCoinNotify>(resBuyCoinResult);
        addMsgReceiver<Message.ResBuyCoinNotify>(resBuyCoinResult);
        
        // Registers the Recharge request and reply opcodes with WaitData.
        SingletonBehaviour<WaitData>.Singleton.AddStartUpWait((int)OP.C2S.Recharge);
        SingletonBehaviour<WaitData>.Singleton.AddEndWait((int)OP.S2C.Recharge);
    }

    /// <summary>
    /// 请求购买钻石
    /// </summary>
    /// <param name="id">钻石包的id</param>
    /// <param name="isWx">是否微信支付</param>
    public void reqBuyCoin(int id, bool isWx = false)
    {
        ReqBuyCoin reqMsg = new ReqBuyCoin();
        reqMsg.coinId = id;
        reqMsg.isWx = isWx;
        this.isWx = isWx;
        sendMessage(reqMsg);
    }

    /// <summary>
    /// 购买钻石订单返回
    /// </summary>
    private void resBuyCoinInfo(RMessage msg)
    {
        ResBuyCoinInfo message = msg.deserialize<ResBuyCoinInfo>();
        
        if (message.isOk)
        {
            // Payment starts with the server's coin id and order id, with the price turned into a
            // string. The same order and price are then reported as a charge request together with
            // the pay platform.
            SingletonBehaviour<QuickManager>.Singleton.reqPay(message.coinId, message.orderId, message.price.ToString());

            SingletonTemplate<TalkingDataMrg>.Singleton.OnChargeRequest(message.orderId, message.coinId, message.price.ToString(), AppConst.GetPayPlatform());
        }
        else
        {
            // A rejected order starts no payment and only opens tip 1032, with 2f passed as the
            // second argument.
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1032, 2f);
        }
    }

    /// <summary>
    /// 取消请求购买钻石（超过60秒自动取消）
    /// </summary>
    /// <param name="orderId">定单编号</param>
    public void reqCancellBuyCoin(string orderId)
    {
        ReqCancellBuyCoin reqMsg = new ReqCancellBuyCoin();
        
        reqMsg.orderId = orderId;
        
        sendMessage(reqMsg);
    }

    /// <summary>
    /// 第三方支付回调
    /// </summary>
    /// <param name="orderId">第三方订单号</param>
    /// <param name="cpOrderId">CP订单号</param>
    /// <param name="isSuc">是否支付成功</param>
    public void reqQuickRechargeState(String orderId, String cpOrderId, bool isSuc)
    {
        ReqQuickRechargeState reqMsg = new ReqQuickRechargeState();

        reqMsg.orderId = orderId;
        reqMsg.cpOrderId = cpOrderId;
        // The outcome is sent together with both the third-party order id and the CP order id.
        reqMsg.isSuc = isSuc;

        sendMessage(reqMsg);
    }

    /// <summary>
    /// 请求买钻返回
    /// </summary>
    private void resBuyCoinResult(RMessage msg)
    {
        Message.ResBuyCoinNotify message = msg.deserialize<ResBuyCoinNotify>();
        // Success is reported to TalkingDataMrg by cpOrderId, and then both ids are written to the
        // debug log.
        SingletonTemplate<TalkingDataMrg>.Singleton.OnChargeSuccess(message.cpOrderId);
        Logger.dbg("[服务器返回]支付成功:orderId: [" + message.orderId + "], cpOrderId:[ " + message.cpOrderId + "]");
    }
}
