using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads and makes the game's views and models by name.
/// Path scheme (under src/Resources/, loaded with Resources.Load):
///   window or UI view "X" (InstanceWindow)        -> UI/X.prefab
///   model "X" (InstantiateModel)                   -> Model/X.prefab
///   effect "X" (InstantiateEffcet)                 -> Effect/X.prefab; an int id names the t_resources row's t_name
///   sprite "atlas;sprite" or "sprite" (SetImageSprite) -> a blank placeholder from UIAtlasManager
/// A missing prefab logs an error naming the file and gives null.
/// </summary>
public class Res : SingletonTemplate<Res>
{

    GameObject instantiate(string folder, string name)
    {
        string path = folder + "/" + name;
        GameObject prefab = folder == "UI" ? Resources.Load<GameObject>(path)
            : SingletonTemplate<ModelAssetManager>.Singleton.GetAsset(path);
        if (prefab == null)
        {
            Logger.err("missing prefab: src/Resources/" + path + ".prefab");
            return null;
        }
        GameObject go = Object.Instantiate(prefab);
        go.name = prefab.name;
        return go;
    }

    public GameObject InstanceWindow(string name)
    {
        return instantiate("UI", name);
    }

    public GameObject InstantiateModel(string name)
    {
        return instantiate("Model", name);
    }

    public GameObject InstantiateEffcet(string name)
    {
        return instantiate("Effect", name);
    }

    public GameObject InstantiateEffcet(string name, Vector3 position)
    {
        GameObject go = InstantiateEffcet(name);
        if (go != null)
            go.transform.position = position;
        return go;
    }

    public GameObject InstantiateEffcet(int resId)
    {
        Data.Beans.t_resourcesBean bean = BeanFactory.getResourcesBean(resId);
        if (bean == null)
        {
            Logger.err("no t_resources row " + resId);
            return null;
        }
        return InstantiateEffcet(bean.t_name);
    }

    /// <summary>
    /// immediate destroys the object now instead of at the end of the frame.
    /// </summary>
    public void destroy(GameObject obj, bool immediate = false)
    {
        if (obj == null)
            return;
        if (immediate)
            Object.DestroyImmediate(obj);
        else
            Object.Destroy(obj);
    }

    /// <summary>
    /// True when a sprite was set; an empty name leaves the image as it is.
    /// </summary>
    public bool SetImageSprite(Image image, string spriteName)
    {
        if (image == null || string.IsNullOrEmpty(spriteName))
            return false;
        image.sprite = SingletonTemplate<UIAtlasManager>.Singleton.GetSprite(spriteName);
        return image.sprite != null;
    }

    /// <summary>
    /// Any player's head: the player's own saved photo when it is theirs, else as another player's.
    /// </summary>
    public void setHead(Image image, long roleId, int headId, string headUrl, int headType)
    {
        if (headType != 0 && roleId == SingletonTemplate<PlayerInfo>.Singleton.roleId)
        {
            Sprite sprite = SingletonTemplate<HeadImgManager>.Singleton.getSelfUrlHead();
            if (sprite != null)
            {
                image.sprite = sprite;
                return;
            }
        }
        setOtherPlayerHead(image, roleId, headId, headUrl, headType);
    }

    public void setFriendHead(Image image, long roleId, int headId, string headUrl, int headType)
    {
        SingletonTemplate<HeadImgManager>.Singleton.setFriendUrlHeadImgSprite(image, roleId, headId, headUrl, headType);
    }

    public void setOtherPlayerHead(Image image, long roleId, int headId, string headUrl, int headType)
    {
        SingletonTemplate<OtherPlayerUrlHeadManager>.Singleton.setOtherPlayerUrlHead(image, roleId, headId, headUrl, headType);
    }
}
