// Stand-in for the QuickSDK Unity plug-in (namespace quicksdk): there is no channel SDK here, so pay answers
// onPayFailed (unpaid), on the next frame through the listener. channelType() is 0 (no channel).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace quicksdk
{
    public class UserInfo
    {
        public string uid;
        public string token;
    }

    public class PayResult
    {
        public string orderId;
        public string cpOrderId;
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
        public string gameRoleName;
        public string gameRoleID;
        public string gameRoleLevel;
    }

    public abstract class QuickSDKListener : MonoBehaviour
    {
        public virtual void onLogoutSuccess() { }
        public virtual void onPaySuccess(PayResult payResult) { }
        public virtual void onPayCancel(PayResult payResult) { }
        public virtual void onPayFailed(PayResult payResult) { }
        public virtual void onExitSuccess() { }
    }

    public class QuickSDK
    {
        static QuickSDK instance;

        QuickSDKListener listener;

        public static QuickSDK getInstance()
        {
            if (instance == null) instance = new QuickSDK();
            return instance;
        }

        public void setListener(QuickSDKListener l) { listener = l; }

        public int channelType() { return 0; }

        public void logout() { Post(l => l.onLogoutSuccess()); }

        public void exit() { Post(l => l.onExitSuccess()); }

        public void pay(OrderInfo orderInfo, GameRoleInfo roleInfo)
        {
            // Nothing is shown or charged here, unlike the real SDK, which takes payment through
            // its channel; the result carries the order's cpOrderID and an empty orderId.
            PayResult result = new PayResult { orderId = "", cpOrderId = orderInfo.cpOrderID };
            Post(l => l.onPayFailed(result));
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
