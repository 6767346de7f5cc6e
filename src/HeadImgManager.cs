/*
 * Downloads player avatar images from URLs and caches them on disk, one file per role id under
 * GameConfig.DataPath plus "HeadImage/". A Hashtable of role id to URL is kept in
 * text/UrlText.json. The table is loaded lazily by Initialize and written back only when the
 * download queue is empty. A finished download writes the PNG, records the URL and dispatches
 * downLoadheadIconRefush with the role id, so the UI can reload through getSpriteByRoleId.
 * setFriendUrlHeadImgSprite is the usual entry point: it shows a built-in icon or the cached file,
 * and starts a download when there is no file.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using Core.Utils;

using System.Collections.Generic;
public class UrlHeadData
{
    public long roleId;
    public string url;
    public UrlHeadData(long id, string url)
    {
        this.roleId = id;
        this.url = url;
    }
}
public class HeadImgManager : SingletonTemplate<HeadImgManager>
{
    /// <summary>
    /// Image files are named by the bare role id with no extension, directly in this folder.
    /// </summary>
    private string filePate = GameConfig.DataPath + "HeadImage/";
    private int timeOut =5000;
    private string urlText;
    private string urlPath;
    private Hashtable headMap;
    public XProperty<int> onChooseHeadId;
    private Queue<UrlHeadData> headQue;

    public HeadImgManager() 
    {
        onChooseHeadId = new XProperty<int>(0);
    }

    /// <summary>
    /// Runs only while headMap is null, which includes after clear(). It creates the folders and
    /// then either starts an empty map or reads UrlText.json.
    /// </summary>
    void Initialize() 
    {
        if (headMap != null) return;
        if (!Directory.Exists(filePate)) {

            Directory.CreateDirectory(filePate);
        }
        urlPath = filePate+ "text/";
        if (!Directory.Exists(urlPath))
        {
            Directory.CreateDirectory(urlPath);
        }
        urlText = urlPath + "UrlText.json";
        if (!File.Exists(urlText))
        {
            headMap = new Hashtable();
            return;
        }
        else 
        {
            headMap = toHash();
        }
    }
    /// <summary>
    /// 玩家网络图片加载
    /// </summary>
    /// <param name="url"></param>
    private void RequesLoadHttpPhoto(long roleId, string url)
    {
        if (url.isNullOrEmpty()) return;
        isEqualLocalData(roleId,url);
        CoroutineManager.Singleton.startCoroutine(loadHead(roleId, url));
    }

    /// <summary>
    /// The image is decoded into a texture and re-encoded as PNG before saving, so the stored bytes
    /// are always PNG whatever format the server sent.
    /// </summary>
    IEnumerator loadHead(long roleId, string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.isDone && string.IsNullOrEmpty(www.error))
        {
            Texture2D texture =new Texture2D(128,128);
            www.LoadImageIntoTexture(texture);
            byte[] data = texture.EncodeToPNG();
            loadToLoacl(roleId, data);

            writeDataToJson(roleId, www.url);
            www.Dispose();
            www = null;
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED_type.downLoadheadIconRefush, roleId);
        }
        else
        {
            Logger.err(string.Format("玩家[{0}]照片下载出错", roleId));
            Logger.err(www.error);
            www.Dispose();
            www = null;
        }
        // Waits one frame before moving on. The map is written to disk only when the queue is
        // empty.
        yield return null;
        if (headQue.Count > 0)
        {
            RequesLoadHttpPhoto(headQue.Dequeue().roleId, headQue.Dequeue().url);
        }else ToJson();

    }

    public void loadToLoacl(long roleId, byte[] bytes)
    {
        Initialize();
        File.WriteAllBytes(filePate + roleId, bytes);
    }

    void isEqualLocalData(long roleId, string newurl)
    {
        Initialize();
        // Acts only when both a cached image and a recorded URL exist for the role.
        if (File.Exists(filePate + roleId) && headMap.ContainsKey(roleId.ToString()))
        {
            string url = headMap[roleId.ToString()].ToString();
            if (url != newurl && File.Exists(filePate + url))
            {
                File.Delete(filePate + url);
                headMap.Remove(roleId.ToString());
            }
        }
    }

    void writeDataToJson(long roleId ,string url) 
    {
        Initialize();

        // Keyed by the role id as a string, as the keys read back from UrlText.json are.
        if (headMap.ContainsKey(roleId.ToString()))
        {
            headMap[roleId.ToString()] = url;
        }
        else
        {
            headMap.Add(roleId.ToString(), url);
        }
    }
    void deleteFile(string roleId) 
    {
        if(File.Exists(filePate+ roleId)) File.Delete(filePate+ roleId);
    }


    void ToJson()
    {
        Initialize();
        string json = headMap.toJson();
        // The file is written and read back in toHash with Encoding.Default, so both sides use the
        // same encoding.
        File.WriteAllText(urlText, json, System.Text.Encoding.Default);
    }
    Hashtable toHash()
    {
        string json = File.ReadAllText(urlText, System.Text.Encoding.Default);
        // An empty file yields an empty map rather than a parse attempt.
        if (json.isNullOrEmpty())
        {
            return new Hashtable();
        }
        return json.ToHashtable();
    }

    /// <summary>
    /// The queue is created on first use.
    /// </summary>
    public void addDataToList(long roleId, string url)
    {
        UrlHeadData data = new UrlHeadData(roleId, url);
        if (headQue == null)
        {
            headQue = new Queue<UrlHeadData>();
        }
        headQue.Enqueue(data);
        var next = headQue.Dequeue();
        RequesLoadHttpPhoto(next.roleId, next.url); 
    }

    /// <summary>
    /// Empties the in-memory map only. The files stay on disk, and the next Initialize reloads the
    /// map from UrlText.json.
    /// </summary>
    public void clear()
    {
        if (headMap != null) headMap.Clear();
        headMap = null;
    }

    public Sprite getSpriteByRoleId(long roleId)
    {
        string path = filePate + roleId;
        if (!File.Exists(path))return null;
        byte[] bytes = File.ReadAllBytes(path);
        return bytesToSprite(bytes);
    }

    /// <summary>
    /// The rect is min(width, 128) by min(height, 128) from the origin. A 200 by 100 texture gives
    /// a 128 by 100 sprite.
    /// </summary>
    public Sprite Texture2dToSprite(Texture2D tex)
    {
        int width = 128;
        int height = 128;
        if (tex.width > 128 || tex.height > 128)
        {
            width = Mathf.Min(tex.width, 128);
            height = Mathf.Min(tex.height, 128);
        }
        else
        {
            width = tex.width;
            height = tex.height;
        }
        return Sprite.Create(tex, new Rect(0, 0, width, height), Vector2.zero);
    }

    public Sprite bytesToSprite(byte[] bytes)
    {
        Texture2D tex2d = new Texture2D(128, 128);
        // LoadImage replaces the 128 by 128 placeholder size with the image's own size.
        tex2d.LoadImage(bytes);

        return Texture2dToSprite(tex2d);
    }

    public Sprite getSelfUrlHead()
    {
       return getSpriteByRoleId(SingletonTemplate<PlayerInfo>.Singleton.roleId);
    }

	public byte[] getSelfUrlHeadBytes()
	{
		string path = filePate + SingletonTemplate<PlayerInfo>.Singleton.roleId;
		if (!File.Exists(path))return null;
		return File.ReadAllBytes(path);
	}

    /// <summary>
    /// Returns true on every path. headType 0 means a built-in portrait from the head bean.
    /// Otherwise the cached file is used if one exists. If not, a download is queued and the call
    /// recurses with headType 0 to show headId's built-in icon until the refresh event arrives.
    /// </summary>
    public bool setFriendUrlHeadImgSprite(UnityEngine.UI.Image image, long roleId, int headId,string url,int headType)
    {
        if (headType == 0)
        {
            Data.Beans.t_head_portraitBean bean = BeanFactory.getHeadBean(headId);
            SingletonTemplate<Res>.Singleton.SetImageSprite(image, bean.t_icon);
            return true;
        }
        Sprite sprite = getSpriteByRoleId(roleId);
        if (sprite != null)
        {
            image.sprite = sprite;
            return true;
        }
        else
        {
            addDataToList(roleId, url);
            return setFriendUrlHeadImgSprite(image, roleId, headId,string.Empty,0);
        }

    }

}
