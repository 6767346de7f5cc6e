using System.Globalization;
using quicksdk;
using UnityEngine;

/// <summary>
/// Glue to the QuickSDK channel SDK: the channel name, payment of a confirmed order, logout and exit.
/// The SDK answers through a QuickSDKListener component on the same object, which hands the answers
/// back here: a paid order is reported to the server (which then confirms it), a failed payment is
/// reported as failed and shown, a cancelled one cancels the order.
/// </summary>
public class QuickManager : SingletonBehaviour<QuickManager>
{
    Listener mListener;

    QuickSDK Sdk
    {
        get
        {
            if (mListener == null)
            {
                mListener = gameObject.AddComponent<Listener>();
                mListener.owner = this;
                QuickSDK.getInstance().setListener(mListener);
            }
            return QuickSDK.getInstance();
        }
    }

    /// <summary>
    /// The channel's name as the login server and analytics know it: the channel type number.
    /// </summary>
    public string getChannelName()
    {
        return Sdk.channelType().ToString();
    }

    public void reqPay(int coinId, string orderId, string price)
    {
        double amount;
        double.TryParse(price, NumberStyles.Float, CultureInfo.InvariantCulture, out amount);
        OrderInfo order = new OrderInfo();
        order.goodsID = coinId.ToString();
        order.goodsName = coinId.ToString();
        order.cpOrderID = orderId;
        order.extrasParams = orderId;
        order.price = amount;
        order.amount = amount;
        order.count = 1;
        Sdk.pay(order, RoleInfo());
    }

    public void reqLogout()
    {
        Sdk.logout();
    }

    public void reqExitGame()
    {
        Sdk.exit();
    }

    static GameRoleInfo RoleInfo()
    {
        PlayerInfo player = SingletonTemplate<PlayerInfo>.Singleton;
        GameRoleInfo role = new GameRoleInfo();
        role.gameRoleID = player.roleId.ToString();
        role.gameRoleName = player.name;
        role.gameRoleLevel = player.level.ToString();
        return role;
    }

    void onPaySuccess(PayResult result)
    {
        SingletonTemplate<RechargeService>.Singleton.reqQuickRechargeState(result.orderId, result.cpOrderId, true);
    }

    void onPayFailed(PayResult result)
    {
        SingletonTemplate<RechargeService>.Singleton.reqQuickRechargeState(result.orderId, result.cpOrderId, false);
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("支付失败", 2f);
    }

    void onPayCancel(PayResult result)
    {
        SingletonTemplate<RechargeService>.Singleton.reqCancellBuyCoin(result.cpOrderId);
    }

    /// <summary>
    /// Back to the login screen without auto-login, so another account can sign in.
    /// </summary>
    void onLogoutSuccess()
    {
        SingletonTemplate<ConnectManager>.Singleton.Close();
        SingletonTemplate<LoginManager>.Singleton.deletePlayerCode();
        SingletonBehaviour<GameManager>.Singleton.ClearSingletonData();
        SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Login);
    }

    public class Listener : QuickSDKListener
    {
        public QuickManager owner;

        public override void onPaySuccess(PayResult payResult)
        {
            owner.onPaySuccess(payResult);
        }
        public override void onPayFailed(PayResult payResult)
        {
            owner.onPayFailed(payResult);
        }
        public override void onPayCancel(PayResult payResult)
        {
            owner.onPayCancel(payResult);
        }
        public override void onLogoutSuccess()
        {
            owner.onLogoutSuccess();
        }
        public override void onExitSuccess()
        {
            Application.Quit();
        }
    }
}
