// Stand-in for the ShareSDK Unity plug-in (cn.sharesdk.unity3d): no platform client exists here, so a
// sign-in or a share answers Fail ("not signed in" / "not shared") on the next frame through the
// component's handlers.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        WeChat,
        WeChatMoments,
        QQ,
        QZone,
        SinaWeibo,
    }

    public enum ResponseState
    {
        Success,
        Fail,
    }

    public class ContentType
    {
        public const int Webpage = 1;
    }

    public class ShareContent
    {
        Hashtable content = new Hashtable();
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

        static int reqSeq;

        List<System.Action> pending = new List<System.Action>();

        public int Authorize(PlatformType platform)
        {
            return Answer(platform, () => authHandler);
        }

        public int ShareContent(PlatformType platform, ShareContent content)
        {
            return Answer(platform, () => shareHandler);
        }

        int Answer(PlatformType platform, System.Func<EventHandler> handler)
        {
            int id = ++reqSeq;
            pending.Add(() =>
            {
                EventHandler h = handler();
                // Unlike the real plug-in, no platform client is opened, and the failure carries
                // an empty Hashtable with no error details.
                if (h != null) h(id, ResponseState.Fail, platform, new Hashtable());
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
