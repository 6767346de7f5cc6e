/*
 * Shows one line of text on a background sized to fit it and closes itself after a delay. onShow
 * reads "content" and "time" from the Hashtable parameter, and showNotify lays out the text and
 * schedules the close.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class WindowTipNotifier : BaseUIWindow
{
    #region define member
    private Image imgNormalBG;
    private Text textNormalContent;
    private Hashtable hashTable;
    private string content;
    private float time;
    private long notifyId;
    #endregion define member

    protected override void cacheComponents()
    {
        base.cacheComponents();
        this.imgNormalBG = this.getComponent<Image>("imgBg");
        this.textNormalContent = this.getComponent<Text>("txtContent");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        this.imgNormalBG = null;
        this.textNormalContent = null;
        this.hashTable = null;
    }

    protected override void onShow()
    {
        base.onShow();
        if (mWinParam != null && mWinParam is Hashtable)
        {
            hashTable = mWinParam as Hashtable;
        }
        content = hashTable.HashToString("content");
        // time is read with HashToInt, so the delay is a whole number of seconds. onShow always
        // passes it, so showNotify's default of 2 does not apply here.
        time = hashTable.HashToInt("time");
        showNotify(content,time);
    }
    /// <summary>
    /// 显示提示文字
    /// </summary>
    private void showNotify(string content, float time = 2f)
    {
        // Empty content logs an error and returns without scheduling a close.
        if (content.isNullOrEmpty())
        {
            Logger.err("弹窗内容为空!!!!!!!!!!!!");
            return;
        }
        this.textNormalContent.enabled = true;
        this.textNormalContent.text = content;
        // The text box is made 100 wider than the text and the background 300 wider, for example
        // 400 and 600 for text 300 wide.
        this.textNormalContent.rectTransform.sizeDelta = new Vector2(this.textNormalContent.preferredWidth + 100, this.textNormalContent.rectTransform.sizeDelta.y);
        this.imgNormalBG.rectTransform.sizeDelta = new Vector2(this.textNormalContent.preferredWidth + 300, this.imgNormalBG.rectTransform.sizeDelta.y);
        // Cancels a pending close so that a new tip restarts the timer.
        this.stopCoroutine(notifyId);
        notifyId = this.delayCall(time,onClose);
    }
}
