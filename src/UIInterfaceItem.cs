using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Code for a part of a view (a nested UIInterface), owned by the window that made it.
/// </summary>
public class UIInterfaceItem : UIInterfaceHolder
{
    protected BaseWindow baseWindow;

    public UIInterfaceItem(UIInterface ins, BaseWindow window = null)
    {
        mInterface = ins;
        baseWindow = window;
    }

    public virtual void Init(object param = null) { }

    public void SetActive(bool active)
    {
        mInterface.gameObject.SetActive(active);
    }

    public T getComponent<T>()
    {
        return mInterface.GetComponent<T>();
    }

    public void playVoice(int voiceId)
    {
        SingletonBehaviour<AudioManager>.Singleton.playVoice(voiceId, false, Vector3.zero);
    }
}
