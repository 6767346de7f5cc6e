/*
 * A chat row for system messages that shows the string passed as its first data item beside a
 * fixed head sprite, with its components looked up when listeners are added.
 */
using UnityEngine;
using UnityEngine.UI; 
using Data.Beans;

public class CellUIChatSystem : SampleUICell
{
    #region variable
    private Text mTxtContent;
    private Image mImgHead;
    #endregion

    private string content;

    public CellUIChatSystem()
    {

    }

    protected override void addListeners()
    {
        base.addListeners();
        initCompent();
    }

    private void initCompent()
    {
        mTxtContent = getComponent<Text>(0);
        mImgHead = getComponent<Image>(1);
    }

    protected override void onShow()
    {
        base.onShow();
        if (mDatas != null)
        {
            // Non-string data leaves the previous content in place, so a reused cell repeats its
            // last text.
            if (mDatas[0] is string)
            {
                content = mDatas[0].ToString();
            }
        }

        setText(mTxtContent, content);
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImgHead, "atlas_chat;tb-tx_xt");
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mTxtContent = null;
        mImgHead = null;
    }
}
