/*
 * Plays the queued notices from PublicWindowManager.msgQueue as a scrolling marquee, one after
 * another. Each notice is a Hashtable with "content" and "spend". CreateText clones the
 * txt_content template and scrolls the clone linearly over spend seconds, and the tween's
 * completion calls playMoveAnimation for the next entry. When the queue runs empty the window
 * closes. mIsPlaying keeps a second show from starting a parallel chain.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class WindowRollNotifier : BaseUIWindow
{
    private Text txtContent;
    private bool mIsPlaying;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        this.txtContent = this.getComponent<Text>("txt_content");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        this.txtContent = null;
        // The lines go with the view, so a later show starts a new chain.
        mIsPlaying = false;
    }

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        playNotice();
    }

    private void playNotice()
    {
        if (!mIsPlaying)
        {
            mIsPlaying = true;
            playMoveAnimation();
        }
    }

    private void playMoveAnimation()
    {
        if (PublicWindowManager.Singleton.msgQueue.Count > 0)
        {
            CreateText(PublicWindowManager.Singleton.msgQueue.Dequeue());
        }
        else
        {
            // The flag is cleared before closing so that the next show can start a new chain.
            mIsPlaying = false;
            onClose();
        }
    }

    private void CreateText(Hashtable hash)
    {
        string content = hash.HashToString("content");
        // spend is the tween duration in seconds passed to DOLocalMoveX.
        int spend = hash.HashToInt("spend");

        Text newContent = Object.Instantiate(txtContent);
        //设置父节点
        newContent.transform.SetParent(txtContent.transform.parent);
        newContent.gameObject.SetActive(true);
        //重置缩放位移信息
        newContent.transform.localEulerAngles = Vector3.zero;
        newContent.transform.localScale = Vector3.one;
        //设置文本
        newContent.text = content;

        RectTransform rect = newContent.GetComponent<RectTransform>();
        // The end point is found by placing the clone at anchored x equal to minus its preferred
        // width, for example -300 for text 300 wide, and then reading back the local x this
        // yields.
        float x = -newContent.preferredWidth;
        newContent.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(x, 0, 0);
        //得到初始位置
        x = newContent.transform.localPosition.x;
        //设置原始位置
        newContent.transform.localPosition = txtContent.transform.localPosition;
        //开始动画
        Tweener move = rect.DOLocalMoveX(x, spend);
        move.SetEase(Ease.Linear);
        move.OnComplete(new DG.Tweening.TweenCallback(MoveComplete));
    }

    void MoveComplete() {
        // Chains to the next notice in the queue.
        playMoveAnimation();
    }
}
