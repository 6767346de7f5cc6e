/*
 * Lists one mail type at a time and keeps the list, the empty marker and the two tab markers
 * current. Opening starts at MailTag.SYSTEM_MAIL; after a tab click the tab index itself is used
 * as the type. The bulk buttons only send requests, and the list redraws when
 * refreshMailListWindow or refreshMailWindow is raised. Each redraw rebuilds every cell.
 */
using System.Collections.Generic;
using Message;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mail list with a system tab (0) and a friend tab (1): each mail opens WindowSingleMailInfo;
/// the bottom buttons claim every unclaimed attachment and delete every read mail.
/// </summary>
public class WindowMailSystem : BaseUIWindow
{
    Button mBtnClose;
    UGUITabGroup mTabGroup;
    SampleContainer mContainer;
    GameObject mCellMail;
    Button mBtnReceiveAll;
    Button mBtnDeleteRead;
    GameObject mObjEmpty;
    GameObject mObjSystemPoint;
    GameObject mObjFriendPoint;

    /// <summary>
    /// Holds either a MailTag value or a raw tab index, and either one is passed as the type to
    /// getMailListByType.
    /// </summary>
    int mailType = (int)MailTag.SYSTEM_MAIL;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnClose = getComponent<Button>(0);
        mTabGroup = getComponent<UGUITabGroup>(1);
        mContainer = getComponent<SampleContainer>(2);
        mCellMail = getGameobject(3);
        mBtnReceiveAll = getComponent<Button>(4);
        mBtnDeleteRead = getComponent<Button>(5);
        mObjEmpty = getGameobject(6);
        mObjSystemPoint = getGameobject(7);
        mObjFriendPoint = getGameobject(8);
        mCellMail.SetActive(false);
        mTabGroup.OnSelected(onTabSelected);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        mTabGroup = null;
        mContainer = null;
        mCellMail = null;
        mBtnReceiveAll = null;
        mBtnDeleteRead = null;
        mObjEmpty = null;
        mObjSystemPoint = null;
        mObjFriendPoint = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
        addButtonListener(mBtnReceiveAll, onBtnReceiveAllClick);
        addButtonListener(mBtnDeleteRead, onBtnDeleteReadClick);
        // Both events share one handler that redraws the current tab, and removeListeners mirrors
        // the pair.
        SingletonTemplate<GED>.Singleton.ED.addListener(ED.refreshMailListWindow, refresh);
        SingletonTemplate<GED>.Singleton.ED.addListener(ED.refreshMailWindow, refresh);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.refreshMailListWindow, refresh);
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.refreshMailWindow, refresh);
    }

    protected override void onShow()
    {
        base.onShow();
        display();
    }

    void onTabSelected(int index)
    {
        mailType = index;
        display();
    }

    void refresh(BaseEvent e)
    {
        display();
    }

    void display()
    {
        List<MailInfo> mails = MailService.Singleton.getMailListByType(mailType);
        List<SampleCell> cells = new List<SampleCell>();
        foreach (MailInfo mail in mails)
            cells.Add(SampleCell.create<CellMail>(mCellMail, this, null, mail));
        mContainer.setDatas(cells);
        mContainer.display();
        // The empty marker follows the mail count of the current tab only.
        mObjEmpty.SetActive(mails.Count == 0);
        // Each tab marker is active exactly when its MailService call returns true, whichever tab
        // is selected.
        mObjSystemPoint.SetActive(MailService.Singleton.getSystemMaillListIsRead());
        mObjFriendPoint.SetActive(MailService.Singleton.getFriendMaillListIsRead());
    }

    void onBtnReceiveAllClick()
    {
        List<long> ids = MailService.Singleton.getItemMail();
        // An empty id list from getItemMail sends nothing, so the press has no effect.
        if (ids.Count > 0)
            MailService.Singleton.reqOneClickReceiveMailAttach(ids);
    }

    void onBtnDeleteReadClick()
    {
        List<long> ids = MailService.Singleton.getReadMail();
        // Deletion follows the same rule: a request goes out only when getReadMail returns at
        // least one id.
        if (ids.Count > 0)
            MailService.Singleton.reqOneClickDeleteMail(ids);
    }

    /// <summary>
    /// One mail: title, read mark, attachment mark; clicking opens WindowSingleMailInfo.
    /// </summary>
    class CellMail : SampleUICell
    {
        MailInfo info;

        protected override void addListeners()
        {
            base.addListeners();
            addButtonListener("btnCell", onBtnCellClick);
        }

        protected override void onShow()
        {
            base.onShow();
            info = mDatas[0] as MailInfo;
            setText("txtTitle", info.mailTitle);
            setGameobjectActive("objUnread", !info.isRead);
            // The attachment mark shows only while the mail has an attachment that is not yet
            // received, and it disappears on the first redraw after claiming.
            setGameobjectActive("objAttach", info.hasAttachment && !info.isAttachReceived);
        }

        void onBtnCellClick()
        {
            // The mail id itself is the parameter of the opened window.
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowSingleMailInfo, info.mailId, UILayout.Center, UILayer.Popup);
        }
    }
}
