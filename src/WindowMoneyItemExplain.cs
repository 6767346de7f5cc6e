/*
 * Shows a short tooltip that names a currency and says where it comes from, placed next to the UI
 * object it was opened for. onShow needs a Hashtable parameter with the target GameObject under
 * "obj" and a MoneyType under "Type". It fills both texts, moves the window onto the target and
 * then shifts it up or down depending on the target's screen position. The window closes itself
 * after two seconds.
 */
using Data.Beans;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class WindowMoneyItemExplain : BaseUIWindow
{
    private Text mTxtName;
    private Text mTxtContent;
    private Image imgBg  ;
    private Hashtable hashData;
    private GameObject targetObj;
    private MoneyType type;
    private long notifyId;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        this.imgBg = this.getComponent<Image>("imgBg");
        this.mTxtName = this.getComponent<Text>("imgBg/txtName");
        this.mTxtContent = this.getComponent<Text>("imgBg/txtContent");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        this.mTxtName = null;
        this.mTxtContent = null;
        this.imgBg = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        
    }

    protected override void onShow()
    {
        base.onShow();
        // Any other parameter logs an error and closes without showing.
        if(mWinParam!=null&& mWinParam is Hashtable)
        {
            this.hashData = mWinParam as Hashtable;
        }
        else
        {
            Logger.err("WindowMoneyItemExplain 参数异常 打开失败");
            onClose();
            return;
        }
        targetObj = hashData.HashToGameObject("obj");
        type = hashData.HashToValue<MoneyType>("Type");
        setText(mTxtName , PlayerInfo.Singleton.getMoneyStringNameByType(type));
        setText(mTxtContent, getMoneyWhereFrom(type));
        // h is the window's own height; together with the target's height it gives the vertical
        // offset.
        float h =mWinPrefab.transform.GetComponent<RectTransform>().sizeDelta.y;
        Vector3 targetPos = targetObj.transform.position;
        mWinPrefab.transform.position = targetPos;
        RectTransform targetRect = targetObj.transform.GetComponent<RectTransform>();
        RectTransform imgTrans = imgBg.GetComponent<RectTransform>();
        var targetH = targetRect.sizeDelta.y;
        // With a positive screen y the window moves down by half of both heights and is otherwise
        // moved up. For example, a 200-high window and a 100-high target give a shift of 150, so
        // their edges meet.
        if (WindowManager.worldToScreenPoint(targetPos, SingletonTemplate<WindowManager>.Singleton.UICamera).y > 0)
        {
            mWinPrefab.transform.transform.GetComponent<RectTransform>().anchoredPosition -= new Vector2(0, (h + targetH) / 2);
            // The background is flipped horizontally with scaleX so that it is unmirrored when the
            // window moves down and mirrored when it moves up.
            if (imgTrans.localScale.x == -1)
            {
                imgTrans.scaleX(1);
            }
        }
        else
        {
            //窗体摆正
            mWinPrefab.transform.transform.GetComponent<RectTransform>().anchoredPosition += new Vector2(0, (h + targetH) / 2);
            //旋转图片镜像
            if (imgTrans.localScale.x == 1)
            {
                imgTrans.scaleX(-1);
            }
        }
        // Any pending auto-close is cancelled before a new one is scheduled, so a repeated show
        // restarts the two-second timer.
        stopCoroutine(notifyId);
        notifyId = delayCall(2f, onClose);
    }

    /// <summary>
    /// Only gold, diamond, rmb and rune have descriptions; other types get an empty text.
    /// </summary>
    private string getMoneyWhereFrom(MoneyType type)
    {
        switch (type)
        {
            case MoneyType.gold:
                return BeanFactory.getLanguageContent(1215);
            case MoneyType.diamond:
                return BeanFactory.getLanguageContent(1216);
            case MoneyType.rmb:
                return BeanFactory.getLanguageContent(1217);
            case MoneyType.rune:
                return BeanFactory.getLanguageContent(1218);
            default:
                return string.Empty;
        }
    }
}
