/*
 * Caches other players' head sprites and downloads them from a url when they are missing. A caller
 * asks RequesLoadHttpPhoto or setOtherPlayerUrlHead for a roleId. A cache miss starts the loadHead
 * coroutine, which turns the downloaded image into a sprite, puts it on the target Image and
 * stores it in the shared list. Later lookups by roleId are then served from that list. The list
 * is created lazily by Initialize and holds at most 20 entries.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using Data.Beans;

/// <summary>
/// 网络照片管理. 显示别的玩家头像的业务类. 
/// 能显示链接头像.
/// </summary>
public class OtherPlayerUrlHeadManager : SingletonTemplate<OtherPlayerUrlHeadManager>
{
    #region 业务数据
    /// <summary>
    /// 玩家头像缓存列表.
    /// </summary>
    List<OtherPlayerUrlHeadData> playerHeadList;
    #endregion

    #region 业务方法
    /// <summary>
    /// 初始化.
    /// </summary>
    void Initialize() {
        // Every lookup path calls this before touching the list. loadHead uses the list without
        // calling it, which works because RequesLoadHttpPhoto reaches hasHeadData, and so
        // Initialize, before the coroutine starts.
        if (playerHeadList != null) return;
        playerHeadList = new List<OtherPlayerUrlHeadData>();
    }

    /// <summary>
    /// 获取头像Sprite.
    /// </summary>
    /// <param name="roleId"></param>
    /// <returns></returns>
    Sprite getSprite(long roleId) {
        Initialize();
        if (playerHeadList.Count == 0) return null;
        // Linear search by roleId that returns the first match, or null when nothing is cached for
        // that id.
        foreach (OtherPlayerUrlHeadData data in playerHeadList) {
            if (data.roleId == roleId) return data.sprite;
        }
        return null;
    }

    /// <summary>
    /// 是否有头像.
    /// </summary>
    /// <param name="roleId"></param>
    /// <returns></returns>
    bool hasHeadData(long roleId) {
        Initialize();
        if (playerHeadList.Count == 0) return false;
        foreach (OtherPlayerUrlHeadData data in playerHeadList) {
            if (data.roleId == roleId) return true;
        }
        return false;
    }

    /// <summary>
    /// 加载TableView头像头像.
    /// </summary>
    /// <param name="url"></param>
    /// <param name="img"></param>
    /// <returns></returns>
    public Sprite RequesLoadHttpPhoto(long roleId, string url, Image img = null) {
        // When url.isNullOrEmpty() reports true, nothing is loaded and null comes back even if a
        // sprite is already cached for roleId.
        if (url.isNullOrEmpty()) {
            return null;
        }

        // The download starts only when no entry exists for roleId. The return value is whatever
        // is cached right now, so a first request returns null because the coroutine finishes
        // later.
        if (!hasHeadData(roleId)) CoroutineManager.Singleton.startCoroutine(loadHead(roleId, url, img));

        return getSprite(roleId);
    }

    IEnumerator loadHead(long roleId, string url, Image img) {
        WWW www = new WWW(url);
        yield return www;

        if (www.isDone && www.error.isNullOrEmpty()) {
            // The 128x128 size is only a starting value: LoadImageIntoTexture resizes the texture
            // to the downloaded image's own size.
            Texture2D temp_pic = new Texture2D(128, 128);
            www.LoadImageIntoTexture(temp_pic);
            byte[] bytes = temp_pic.EncodeToPNG();
            Sprite texSprite = HeadImgManager.Singleton.bytesToSprite(bytes);
            if (img != null) {
                img.sprite = texSprite;
            }

            OtherPlayerUrlHeadData data = new OtherPlayerUrlHeadData(roleId, texSprite);
            // The list is capped at 20 entries and the oldest insertion is evicted first. Lookups
            // never reorder entries, so adding a 21st head removes whichever entry was added
            // earliest, even one that was just read.
            if (playerHeadList.Count >= 20){
                playerHeadList.RemoveAt(0);
            }
            playerHeadList.Add(data);

            www.Dispose();
            www = null;
        }
        else {
            Logger.err(string.Format("玩家[{0}]照片下载出错", roleId));
            Logger.err(www.error);
            www.Dispose();
            www = null;
        }
    }

    public bool setOtherPlayerUrlHead(Image img, long roleId, int headId, string url, int headType) {
        // Type 0 shows the table icon for headId and ignores roleId and url.
        if (headType == 0) {
            t_head_portraitBean bean = BeanFactory.getHeadBean(headId);
            SingletonTemplate<Res>.Singleton.SetImageSprite(img, bean.t_icon);
            return true;
        }
        else {
            Sprite sprite = getSprite(roleId);

            if (sprite != null) {
                img.sprite = sprite;
                return true;
            }

            // A cache miss starts the download and meanwhile shows the table icon for headId
            // through the type-0 branch. When the download succeeds, loadHead overwrites
            // img.sprite. Every path returns true.
            RequesLoadHttpPhoto(roleId, url, img);

            setOtherPlayerUrlHead(img, roleId, headId, string.Empty, 0);
            return true;
        }
    }

    /// <summary>
    /// 清除数据
    /// </summary>
    public void clearAll()
    {
        Initialize();
        playerHeadList.Clear();
    }
    #endregion
}
