/*
 * Looks up a view's slots by index or name and turns each stored object into the type the caller
 * asks for. A missing slot is logged and yields null or default. The slot lookups feed convert or
 * toGameObject, and the text, image and button helpers build on those, doing nothing when the
 * component is absent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds a view's component slots: mComponents[i] is a component or GameObject of the prefab and
/// mNames[i] its name, in the order the view's code reads them (by index or by name).
/// </summary>
public class UIInterface : MonoBehaviour
{
    public List<Object> mComponents = new List<Object>();
    public List<string> mNames = new List<string>();

    Object slot(int index)
    {
        // An out-of-range index is logged and returns null, so every getter below yields default
        // rather than throwing.
        if (index < 0 || index >= mComponents.Count)
        {
            Logger.err(name + ": no UI slot " + index);
            return null;
        }
        return mComponents[index];
    }

    Object slot(string slotName)
    {
        // IndexOf takes the first match, so a duplicate name only reaches its first slot. Names
        // and components are paired by position, so mComponents must be at least as long as
        // mNames.
        int index = mNames.IndexOf(slotName);
        if (index < 0)
        {
            Logger.err(name + ": no UI slot named " + slotName);
            return null;
        }
        return mComponents[index];
    }

    static T convert<T>(Object o)
    {
        if (o == null)
            return default(T);
        // A slot may hold a GameObject, or a component of another type. Both fall through to
        // GetComponent on the owning GameObject: a Text slot asked for as Button yields the Button
        // on the same object, or default.
        if (o is T)
            return (T)(object)o;
        GameObject go = o as GameObject;
        if (go == null && o is Component)
            go = ((Component)o).gameObject;
        return go == null ? default(T) : go.GetComponent<T>();
    }

    static GameObject toGameObject(Object o)
    {
        if (o == null)
            return null;
        GameObject go = o as GameObject;
        // Any slot that is not a GameObject is taken as a component and mapped to the object it
        // sits on.
        return go != null ? go : ((Component)o).gameObject;
    }

    public T getComponent<T>(int index)
    {
        return convert<T>(slot(index));
    }

    public T getComponent<T>(string slotName)
    {
        return convert<T>(slot(slotName));
    }

    public GameObject getGameobject(int index)
    {
        return toGameObject(slot(index));
    }

    public GameObject getGameobject(string slotName)
    {
        return toGameObject(slot(slotName));
    }

    public void setText(int index, string content)
    {
        setText(getComponent<Text>(index), content);
    }

    public void setText(string slotName, string content)
    {
        setText(getComponent<Text>(slotName), content);
    }

    public void setImage(int index, string spriteName)
    {
        setImage(getComponent<Image>(index), spriteName);
    }

    public void setImage(string slotName, string spriteName)
    {
        setImage(getComponent<Image>(slotName), spriteName);
    }

    public static void setText(Text text, string content)
    {
        if (text != null)
            text.text = content;
    }

    public static void setImage(Image image, string spriteName)
    {
        if (image != null)
            SingletonTemplate<Res>.Singleton.SetImageSprite(image, spriteName);
    }

    public static void addButtonListener(Button button, UnityEngine.Events.UnityAction action, bool removeOld)
    {
        if (button == null)
        {
            Logger.err("addButtonListener: no button");
            return;
        }
        // Without removeOld, a second call for the same button adds another listener, so one click
        // runs the action twice.
        if (removeOld)
            button.onClick.RemoveAllListeners();
        button.onClick.AddListener(action);
    }
}
