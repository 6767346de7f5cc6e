using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Code of one cell made by a SampleContainer from a SampleCell: it gets the copy's UIInterface
/// and the data, then addListeners and onShow run; onDestroy runs when the container drops it.
/// </summary>
public class SampleUICell
{
    protected UIInterface mInterface;
    protected BaseWindow baseWindow;
    protected object[] mDatas;

    public void attach(UIInterface ins, BaseWindow window, object[] datas)
    {
        mInterface = ins;
        baseWindow = window;
        mDatas = datas;
        addListeners();
        onShow();
    }

    /// <summary>
    /// Drops the cell: removeListeners, onDestroy, and its object goes.
    /// </summary>
    public void destroy()
    {
        removeListeners();
        onDestroy();
        if (mInterface != null)
            Object.Destroy(mInterface.gameObject);
        mInterface = null;
    }

    protected virtual void addListeners() { }
    protected virtual void removeListeners() { }
    protected virtual void onShow() { }
    public virtual void onDestroy() { }

    public bool getDisplayState()
    {
        return mInterface != null && mInterface.gameObject.activeInHierarchy;
    }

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

    public void addToggleListener(Toggle toggle, UnityAction<bool> action)
    {
        toggle.onValueChanged.AddListener(action);
    }

    public void playChooseVoice()
    {
        SingletonBehaviour<AudioManager>.Singleton.playVoice(UIResConfigType.Sound_Choose, false, Vector3.zero);
    }
}
