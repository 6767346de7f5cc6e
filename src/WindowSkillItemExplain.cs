/*
 * Shows a tooltip for an item or a skill beside the UI object it was opened for. onShow needs a
 * Hashtable with the target under "obj", a PublicSkillItemExplain under "Type" and a config id
 * under "id". display looks the id up in the item or skill table, and setWindowPos places the
 * window left or right of the target depending on its screen position. The window closes itself
 * after two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Data.Beans;

public class WindowSkillItemExplain : BaseUIWindow {
    /// <summary>
    /// Item is the value used until a show reads a type from the parameter.
    /// </summary>
    private PublicSkillItemExplain type = PublicSkillItemExplain.Item;
    private GameObject targetObj;
    private Hashtable hashData;
    private int id;
    private Text mTxtName;
    private Text mTxtContent;
    private Image imgBg;
    private long notifyId;
    protected override void cacheComponents() {
        base.cacheComponents();
        this.imgBg = this.getComponent<Image>("imgBg" );
        this.mTxtName = this.getComponent<Text>("imgBg/txtName");
        this.mTxtContent = this.getComponent<Text>("imgBg/txtContent");
    }

    protected override void clearComponents() {
        base.clearComponents();
        hashData = null;
        mTxtName = null;
        mTxtContent = null;
        imgBg = null;
    }

    protected override void addListeners() {
        base.addListeners();
    }

    protected override void onShow() {
        base.onShow();
        if (mWinParam != null && mWinParam is Hashtable) {
            this.hashData = mWinParam as Hashtable;
        } else {
            Logger.err("WindowSkillItemExplain 参数异常 打开失败");
            onClose();
            return;
        }
        targetObj = hashData.HashToGameObject("obj");
        type = hashData.HashToValue<PublicSkillItemExplain>("Type");
        id = hashData.HashToInt("id");
        // An id of 0 closes the window without showing anything.
        if (id == 0) {
            onClose();
            return;
        }
        display();
        setWindowPos();

    }
    private void display(){
        // Items show their name and description, while skills show t_introduce as the title and
        // t_explain as the text. Any other type leaves the texts unchanged.
        switch (type) {
            case PublicSkillItemExplain.Item:
                t_itemBean iBean = BeanFactory.getItemBean(id);
                setWindowParm(iBean.t_name, iBean.t_desc);
                break;
            case PublicSkillItemExplain.Skill:
                t_skillBean sBean = BeanFactory.getSkillBean(id);
                setWindowParm(sBean.t_introduce, sBean.t_explain);
                break;
        }
    }

    private void setWindowParm(string name, string content) {
        setText(mTxtName, name);
        setText(mTxtContent, content);
    }

    private void setWindowPos() {
        float w = mWinPrefab.transform.GetComponent<RectTransform>().sizeDelta.x;
        float h = mWinPrefab.transform.GetComponent<RectTransform>().sizeDelta.y;
        Vector3 targetPos = targetObj.transform.position;
        mWinPrefab.transform.position = targetPos;
        RectTransform targetRect = targetObj.transform.GetComponent<RectTransform>();
        RectTransform imgTrans = imgBg.GetComponent<RectTransform>();
        var targetW = targetRect.sizeDelta.x;
        // This works like the currency tooltip but on the x axis. With a positive screen x the
        // window shifts left by half of both widths, for example 200 for widths 300 and 100, and
        // the background is mirrored. Otherwise the window shifts right and the background is
        // unmirrored.
        if (WindowManager.worldToScreenPoint(targetPos, SingletonTemplate<WindowManager>.Singleton.UICamera).x > 0)
        {
            mWinPrefab.transform.transform.GetComponent<RectTransform>().anchoredPosition -= new Vector2((w + targetW) / 2,0);
            if (imgTrans.localScale.x == 1)
            {
                imgTrans.scaleX(-1);
            }
        }
        else
        {
            //窗体摆正
            mWinPrefab.transform.transform.GetComponent<RectTransform>().anchoredPosition += new Vector2((w + targetW) / 2, 0);
            //旋转图片镜像
            if (imgTrans.localScale.x == -1)
            {
                imgTrans.scaleX(1);
            }
        }
        // Cancels a pending auto-close so that a repeated show restarts the two-second timer.
        stopCoroutine(notifyId);
        notifyId = delayCall(2f, onClose);
    }
}
