using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What windows, cells and view parts share: their view's UIInterface, and the helpers that read
/// its slots by index or name and set what they show.
/// </summary>
public class UIInterfaceHolder
{
    protected UIInterface mInterface;

    public T getComponent<T>(int index)
    {
        return mInterface.getComponent<T>(index);
    }

    public T getComponent<T>(string name)
    {
        return mInterface.getComponent<T>(name);
    }

    public GameObject getGameobject(int index)
    {
        return mInterface.getGameobject(index);
    }

    public GameObject getGameobject(string name)
    {
        return mInterface.getGameobject(name);
    }

    public void setText(Text text, string content)
    {
        UIInterface.setText(text, content);
    }

    public void setText(string name, string content)
    {
        mInterface.setText(name, content);
    }

    public void setImage(Image image, string spriteName)
    {
        UIInterface.setImage(image, spriteName);
    }

    public void setImage(string name, string spriteName)
    {
        mInterface.setImage(name, spriteName);
    }

    public void setGameobjectActive(string name, bool active)
    {
        GameObject go = getGameobject(name);
        if (go != null)
            go.SetActive(active);
    }

    /// <summary>
    /// removeOld drops the button's earlier listeners first, for code that runs more than once.
    /// </summary>
    public void addButtonListener(Button button, UnityAction action, bool removeOld = false)
    {
        UIInterface.addButtonListener(button, action, removeOld);
    }

    public void addButtonListener(string name, UnityAction action, bool removeOld = false)
    {
        UIInterface.addButtonListener(getComponent<Button>(name), action, removeOld);
    }

    public void addToggleListener(Toggle toggle, UnityAction<bool> action)
    {
        toggle.onValueChanged.AddListener(action);
    }
}
