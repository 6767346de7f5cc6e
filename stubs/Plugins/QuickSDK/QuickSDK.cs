// Stand-in for the QuickSDK Unity plug-in (namespace quicksdk): there is no channel SDK here, so login answers
// onLoginFailed ("not signed in") and pay answers onPayFailed (unpaid), on the next frame through the listener,
// unless a test sets the answer with QuickSDK.SetTestLogin / SetTestPaid. channelType() is 0 (no channel).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace quicksdk
{
    public class UserInfo
    {
        public string uid;
        public string userName;
        public string token;
        public string errMsg;
    }

    public class ErrorMsg
    {
        public string errMsg;
    }

    public class PayResult
    {
        public string orderId;
        public string cpOrderId;
        public string extraParam;
    }

    public class OrderInfo
    {
        public string goodsID;
        public string goodsName;
        public string cpOrderID;
        public string extrasParams;
        public double price;
        public double amount;
        public int count;
    }

    public class GameRoleInfo
    {
        public string serverName;
        public string gameRoleName;
        public string gameRoleID;
        public string gameRoleLevel;
    }

    public abstract class QuickSDKListener : MonoBehaviour
    {
        public virtual void onLoginSuccess(UserInfo userInfo) { }
        public virtual void onLoginFailed(ErrorMsg errMsg) { }
        public virtual void onLogoutSuccess() { }
        public virtual void onPaySuccess(PayResult payResult) { }
        public virtual void onPayCancel(PayResult payResult) { }
        public virtual void onPayFailed(PayResult payResult) { }
        public virtual void onExitSuccess() { }
    }

    public class QuickSDK
    {
        static QuickSDK instance;
        static UserInfo testUser;
        static bool testPaid;
        static int paySeq;

        QuickSDKListener listener;

        public static QuickSDK getInstance()
        {
            if (instance == null) instance = new QuickSDK();
            return instance;
        }

        // Test hooks: a user that later logins succeed with (null: not signed in), whether later payments
        // succeed.
        public static void SetTestLogin(UserInfo user) { testUser = user; }
        public static void SetTestPaid(bool paid) { testPaid = paid; }
        public static void ResetTest() { testUser = null; testPaid = false; }

        public void setListener(QuickSDKListener l) { listener = l; }

        public int channelType() { return 0; }

        public void login()
        {
            UserInfo user = testUser;
            if (user != null) Post(l => l.onLoginSuccess(user));
            else Post(l => l.onLoginFailed(new ErrorMsg { errMsg = "not signed in" }));
        }

        public void logout() { Post(l => l.onLogoutSuccess()); }

        public void exit() { Post(l => l.onExitSuccess()); }


        public void pay(OrderInfo orderInfo, GameRoleInfo roleInfo)
        {
            PayResult result = new PayResult { cpOrderId = orderInfo.cpOrderID, extraParam = orderInfo.extrasParams };
            if (testPaid)
            {
                result.orderId = "QS" + (++paySeq);
                Post(l => l.onPaySuccess(result));
            }
            else
            {
                result.orderId = "";
                Post(l => l.onPayFailed(result));
            }
        }

        void Post(Action<QuickSDKListener> call)
        {
            QuickSDKListener l = listener;
            if (l == null) return;
            Dispatcher.Queue(() => { if (l != null) call(l); });
        }

        // Hidden object that delivers the answers on the next frame, as the native SDK answers asynchronously.
        class Dispatcher : MonoBehaviour
        {
            static Dispatcher runner;
            readonly List<Action> pending = new List<Action>();

            public static void Queue(Action a)
            {
                if (runner == null)
                {
                    GameObject go = new GameObject("[QuickSDK]");
                    DontDestroyOnLoad(go);
                    runner = go.AddComponent<Dispatcher>();
                }
                runner.pending.Add(a);
            }

            void Update()
            {
                if (pending.Count == 0) return;
                Action[] now = pending.ToArray();
                pending.Clear();
                foreach (Action a in now) a();
            }
        }
    }
}
