using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Code of one cell made by a SampleContainer from a SampleCell: it gets the copy's UIInterface
/// and the data, then addListeners and onShow run; onDestroy runs when the container drops it.
/// </summary>
public class SampleUICell : UIInterfaceHolder
{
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

    public void playChooseVoice()
    {
        SingletonBehaviour<AudioManager>.Singleton.playVoice(UIResConfigType.Sound_Choose, false, Vector3.zero);
    }
}
