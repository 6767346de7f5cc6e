using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Code for a part of a view (a nested UIInterface), owned by the window that made it.
/// </summary>
public class UIInterfaceItem
{
    protected UIInterface mInterface;
    protected BaseWindow baseWindow;

    public UIInterfaceItem(UIInterface ins, BaseWindow window = null)
    {
        mInterface = ins;
        baseWindow = window;
    }

    public virtual void Init(object param = null) { }

    public void SetActive(bool active) { mInterface.gameObject.SetActive(active); }

    public T getComponent<T>() { return mInterface.GetComponent<T>(); }

    public T getComponent<T>(int index) { return mInterface.getComponent<T>(index); }

    public T getComponent<T>(string name) { return mInterface.getComponent<T>(name); }

    public GameObject getGameobject(int index) { return mInterface.getGameobject(index); }

    public GameObject getGameobject(string name) { return mInterface.getGameobject(name); }

    public void setText(Text text, string content) { UIInterface.setText(text, content); }

    public void setText(string name, string content) { mInterface.setText(name, content); }

    public void setImage(Image image, string spriteName) { UIInterface.setImage(image, spriteName); }

    public void setImage(string name, string spriteName) { mInterface.setImage(name, spriteName); }

    public void setGameobjectActive(string name, bool active)
    {
        GameObject go = getGameobject(name);
        if (go != null)
            go.SetActive(active);
    }

    public void addButtonListener(Button button, UnityAction action, bool removeOld = false)
    {
        UIInterface.addButtonListener(button, action, removeOld);
    }

    public void addButtonListener(string name, UnityAction action, bool removeOld = false)
    {
        UIInterface.addButtonListener(getComponent<Button>(name), action, removeOld);
    }

    public void playVoice(int voiceId)
    {
        SingletonBehaviour<AudioManager>.Singleton.playVoice(voiceId, false, Vector3.zero);
    }
}
