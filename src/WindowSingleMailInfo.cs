/*
 * Shows one mail and lets the player claim its attachments. onShow takes the mail id from the
 * window parameter and closes at once when the id is 0. display then fetches the MailInfo from
 * MailService, requests a read mark for unread mail, fills the texts and builds one attachment
 * cell per item. Claiming sends a receive request and closes the window, and an
 * On_MailAttachReceived event carrying the same id redraws the view.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Message;
using System;

public class WindowSingleMailInfo : BaseUIWindow
{
    //部件
    #region =============================组件==============================
    private Text mTxtMailName;

    private Text mTxtTitle;//标题
    private Text mTxtContent;//内容

    private SampleContainer mContainerHorizon;//附件列表

    private GameObject mCellItem;//附件

    private Button mBtnGet;//领取
    private Button mBtnClose;//关闭
	#endregion

    /// <summary>
    /// Kept across shows: when no parameter is passed, the previously shown id is reused.
    /// </summary>
    private long mailId;

    #region=========================窗体基础============================

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mTxtMailName = getComponent<Text>(0);

        mTxtTitle = getComponent<Text>(1);
        mTxtContent = getComponent<Text>(2);

        mContainerHorizon = getComponent<SampleContainer >(3);
        mCellItem = getGameobject(4);
        mBtnGet = getComponent<Button>(5);

        mBtnClose = getComponent<Button>(6);
	}

    protected override void clearComponents()
    {
        base.clearComponents();
        mTxtMailName = null;

        mTxtTitle = null;
        mTxtContent = null;

        mContainerHorizon = null;
        mCellItem = null;
        mBtnGet = null;
        mBtnClose = null;
    }

    protected override void addListeners()
    {
        base.addListeners();

        this.addButtonListener(this.mBtnGet, onBtnGetClick);
        this.addButtonListener(this.mBtnClose, onClose);

        // Registered here and removed in removeListeners, so the redraw runs only while the
        // window's listeners are active.
        GED.Singleton.ED.addListener((int)EventEnum_Window.On_MailAttachReceived, GEDWindowData);
        
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener((int)EventEnum_Window.On_MailAttachReceived, GEDWindowData);
    }

    #endregion

    #region============================按钮监听==============================
    void onBtnGetClick()
    {
        MailService.Singleton.reqReceiveSingleMailAttach(mailId);
        onClose();
    }

    void GEDWindowData(BaseEvent e)
    {
        if (e.Data == null)
        {
            return;
        }

        // The event data is converted to long and compared with the shown id, so events for other
        // mails are ignored.
        if (System.Convert.ToInt64(e.Data) != mailId)
        {
            return;
        }

        display();
    }

    #endregion
    
    #region==============================业务逻辑==============================
    protected override void onShow()
    {
        base.onShow();

        if (mWinParam != null)
        {
            // The parameter must be a boxed long for this cast.
            mailId = (long)mWinParam;
        }

        if (mailId == 0)
        {
            onClose();
            return;
        }

        display();
    }

    private void display()
    {
        MailInfo info = MailService.Singleton.getMailInfoByMailId(mailId);
        // Only unread mail triggers the read request.
        if (info.isRead == false)
        {
            MailService.Singleton.reqReadMail(mailId);
        }

        this.setText(mTxtMailName, getWindowTitle(info.mailType));
        this.setText(mTxtTitle, info.mailTitle);
        this.setText(mTxtContent, info.mailContent);

        // The attachment list and the claim button show only while the mail has attachments that
        // have not yet been received.
        mContainerHorizon.gameObject.SetActive(info.hasAttachment && !info.isAttachReceived);
        mBtnGet.gameObject.SetActive(info.hasAttachment && !info.isAttachReceived);

        List<MailItem> datas = info.itemList;
        //隐藏格子模板
        this.mCellItem.SetActive(false);

        // With no items, the method stops after hiding the template; no cells are built and
        // setDatas is not called.
        if (datas.Count == 0)
        {
            return;
        }

        List<SampleCell> cells = new List<SampleCell>();
        foreach (MailItem data in datas)
        {
            // Each cell is cloned from the hidden template with its MailItem as data.
            SampleCell cell = SampleCell.create<CellItemInMail>(this.mCellItem, this, null, data);
            cells.Add(cell);
        }

        mContainerHorizon.setDatas(cells);
        mContainerHorizon.display();
    }

    /// <summary>
    /// Maps mail types 0 to 3 to language entries 1132 to 1135; any other type uses the type 0
    /// title.
    /// </summary>
    string getWindowTitle(int type)
    {
        switch (type)
        {
            case 0:
                return BeanFactory.getLanguageContent(1132);
            case 1:
                return BeanFactory.getLanguageContent(1133);
            case 2:
                return BeanFactory.getLanguageContent(1134);
            case 3:
                return BeanFactory.getLanguageContent(1135);
            default:
                return BeanFactory.getLanguageContent(1132);
        }
    }


    #endregion
}
