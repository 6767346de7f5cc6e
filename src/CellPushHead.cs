/*
 * Shows one selectable head portrait in a head-picker list and keeps a selection marker in step
 * with the other cells. The current choice lives in HeadImgManager's onChooseHeadId. Every cell
 * subscribes to it in addListeners and unsubscribes in removeListeners, so a click on one cell
 * publishes a value and each cell updates its own marker. onShow loads the portrait from the
 * HeadData in the first data slot.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 头像cell
/// </summary>
public class CellPushHead : SampleUICell
{
    private Button mBtnChoose;
    private Image imgHead;
    private GameObject mImgChoose;

    private HeadData data;
    private int myIndex;
    
    public CellPushHead()
    {
    }


    private void initComponents()
    {
        mBtnChoose = this.getComponent<Button>(0);
        // The button and the head image are both taken from slot 0.
        imgHead = this.getComponent<Image>(0);
        mImgChoose = getGameobject(1);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
        addButtonListener(mBtnChoose, onBtnChooseClick);
        SingletonTemplate<HeadImgManager>.Singleton.onChooseHeadId.addListener(setChooseState);
    }
    
    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<HeadImgManager>.Singleton.onChooseHeadId.removeListener(setChooseState);
    }

    /// <summary>
    /// For self heads, id 0 publishes 0 and opens the device album through SDKHandler, and any
    /// other self head publishes -1. Every other head publishes its own id.
    /// </summary>
    private void onBtnChooseClick()
    {
        if (data.type == HeadType.Self)
        {
            if (myIndex == 0)
            {
                SingletonTemplate<HeadImgManager>.Singleton.onChooseHeadId.setProperty(0);
                SDKHandler.Get.OpenAlbum();
            }
            else
            {
                SingletonTemplate<HeadImgManager>.Singleton.onChooseHeadId.setProperty(-1);
            }
        }
        else
        {
            SingletonTemplate<HeadImgManager>.Singleton.onChooseHeadId.setProperty(myIndex);
        }
    }

    private void setChooseState(int index)
    {
        if (mImgChoose != null)
        {
            // A cell shows its marker only when the published index equals its own id.
            mImgChoose.gameObject.SetActive(index == myIndex);
        }
    }

    protected override void onShow()
    {
        base.onShow();

        if (mDatas != null && mDatas[0] is HeadData)
            data = mDatas[0] as HeadData;

        myIndex = data.id;
        HeadType type = data.type;
        if (type == HeadType.System)
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(imgHead, data.sprieName);
        }
        else
        {
            // Non-system heads set a sprite only for ids 0 and -1. Id -1 takes the self head
            // sprite from HeadImgManager, and other ids leave the image unchanged.
            if (data.id == 0)
            {
                SingletonTemplate<Res>.Singleton.SetImageSprite(imgHead, data.sprieName);
            }
            else if (data.id == -1)
            {
                imgHead.sprite = SingletonTemplate<HeadImgManager>.Singleton.getSelfUrlHead();
            }
        }
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mBtnChoose = null;
        mImgChoose = null;
        imgHead = null;
        data = null;
    }
}
