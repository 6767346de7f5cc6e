// Stand-in for the ShareSDK Unity plug-in (cn.sharesdk.unity3d): no platform client exists here, so sign-in,
// user info and sharing answer Fail ("not signed in" / "not shared") on the next frame through the component's
// handlers, unless a test sets the answer with ShareSDK.SetTestResult.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        Unknown = 0,
        SinaWeibo = 1,
        QZone = 6,
        WeChat = 22,
        WeChatMoments = 23,
        QQ = 24,
    }

    public enum ResponseState
    {
        Begin = 0,
        Success = 1,
        Fail = 2,
        Cancel = 3,
    }

    public class ContentType
    {
        public const int Auto = 0;
        public const int Text = 1;
        public const int Image = 2;
        public const int Webpage = 4;
    }

    public class ShareContent
    {
        readonly Hashtable content = new Hashtable();
        public void SetTitle(string title) { content["title"] = title; }
        public void SetText(string text) { content["text"] = text; }
        public void SetUrl(string url) { content["url"] = url; }
        public void SetImageUrl(string imageUrl) { content["imageUrl"] = imageUrl; }
        public void SetShareType(int type) { content["type"] = type; }
    }

    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public EventHandler authHandler;
        public EventHandler shareHandler;
        public EventHandler showUserHandler;

        static ResponseState testState = ResponseState.Fail;
        static Hashtable testData;
        static int reqSeq;

        readonly List<System.Action> pending = new List<System.Action>();

        // Test hook: every later Authorize/GetUserInfo/ShareContent answers with this state and data
        // (the user info for a sign-in, e.g. openID/userID, userName, userIcon).
        public static void SetTestResult(ResponseState state, Hashtable data) { testState = state; testData = data; }

        public int Authorize(PlatformType platform) { return Answer(platform, true, () => authHandler); }
        public int GetUserInfo(PlatformType platform) { return Answer(platform, true, () => showUserHandler); }
        public int ShareContent(PlatformType platform, ShareContent content) { return Answer(platform, false, () => shareHandler); }

        int Answer(PlatformType platform, bool signIn, System.Func<EventHandler> handler)
        {
            int id = ++reqSeq;
            ResponseState state = testState;
            Hashtable data = testData;
            if (state != ResponseState.Success)
            {
                data = new Hashtable();
                data["error_code"] = -1;
                data["error_msg"] = signIn ? "not signed in" : "not shared";
            }
            pending.Add(() =>
            {
                EventHandler h = handler();
                if (h != null) h(id, state, platform, data);
            });
            return id;
        }

        void Update()
        {
            if (pending.Count == 0) return;
            System.Action[] now = pending.ToArray();
            pending.Clear();
            foreach (System.Action a in now) a();
        }
    }
}
