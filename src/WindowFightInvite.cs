/*
 * Shows an invitation or request from another player and lets the user accept or refuse it. onShow
 * reads an InviteOrDeleteData from the window parameter, and disPlay fills the title, text, level,
 * name and head image and binds the yes and no buttons. Each answer runs its callback from the
 * current data and then closes the window. While the window is open, event 101077 carrying a
 * request from a different role replaces the one on screen.
 */
using System;
using UnityEngine.Events;
using UnityEngine.UI;


/// <summary>
/// Holds what the dialog shows about the other player, plus the two actions to run on yes or no.
/// </summary>
public class InviteOrDeleteData
{
    public long roleId;
    public string name;
    public int headIcon;
    public string userHead;
    public int headType;
    public int level;
    public string title;
    public string content;
    public Action yesCallBack;
    public Action noCallBack;
    /// <summary>
    /// Stores every argument unchanged; the yes and no callbacks are invoked directly when the
    /// matching button is clicked.
    /// </summary>
    public InviteOrDeleteData(long roleId, string name, int headIcon, string userHead,  int headTpe, int level,string title,string content, Action yesCallBack, Action noCallBack)
    {
        this.roleId = roleId;
        this.name = name;
        this.level = level;
        this.headIcon = headIcon;
        this.userHead = userHead;
        this.headType = headTpe;
        this.title = title;
        this.content = content;
        this.yesCallBack = yesCallBack;
        this.noCallBack = noCallBack;
    }

}
public class WindowFightInvite : BaseUIWindow
{
    private Button mBtnClose;

    private Image mImgHead;

    private Text mTxtName;

    private Text mTxtLevel;

    private Text mTxtContent;

    private Button mBtnNo;

    private Button mBtnYes;

    private Text txtTitle;

    private InviteOrDeleteData data;
    protected override void cacheComponents()
    {
        base.cacheComponents();
        this.mBtnClose = this.getComponent<Button>("btnClose");
        this.mImgHead = this.getComponent<Image>("imgHead");
        this.mTxtName = this.getComponent<Text>("txtName");
        this.mTxtLevel = this.getComponent<Text>("txtLevel");
        this.mTxtContent = this.getComponent<Text>("txtContent");
        this.mBtnNo = this.getComponent<Button>("btnNo");
        this.mBtnYes = this.getComponent<Button>("btnYes");
        this.txtTitle = this.getComponent<Text>("txtTitle");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        this.mBtnClose = null;
        this.mImgHead = null;
        this.mTxtName = null;
        this.mTxtLevel = null;
        this.mTxtContent = null;
        this.mBtnNo = null;
        this.mBtnYes = null;
        this.txtTitle = null;
        this.data = null;
    }


    protected override void addListeners()
    {
        base.addListeners();
        // Only the close button is bound here, and closing this way runs neither callback.
        addButtonListener(this.mBtnClose, onClose);
        SingletonTemplate<GED>.Singleton.ED.addListener(101077, refreshData);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(101077, refreshData);
    }

    private void onBtnNoClick()
    {
        // Runs the callback of the request currently held in data, which a refresh may have
        // replaced since the window opened.
        data.noCallBack.Invoke();
        this.onClose();
    }

    private void onBtnYesClick()
    {
        data.yesCallBack.Invoke();
        this.onClose();
    }


    protected override void onShow()
    {
        base.onShow();
        // Only a parameter of type InviteOrDeleteData is taken.
        if (mWinParam != null && mWinParam is InviteOrDeleteData)
        {
            data = mWinParam as InviteOrDeleteData;

        }
        disPlay(data);
    }

    private void disPlay(InviteOrDeleteData data)
    {
        setText(txtTitle, data.title);
        this.setText(this.mTxtContent, data.content);
        this.setText(this.mTxtLevel, string.Format("LV.{0}", data.level));
        // The head image is resolved from the role id together with the icon id, the custom head
        // and the head type.
        SingletonTemplate<Res>.Singleton.setFriendHead(this.mImgHead, data.roleId, data.headIcon, data.userHead, data.headType);
        this.setText(this.mTxtName, data.name);
        // The answer buttons are bound anew on every display, including refreshes from event 101077.
        addButtonListener(this.mBtnNo, onBtnNoClick, true);
        addButtonListener(this.mBtnYes, onBtnYesClick, true);
    }

    void refreshData(BaseEvent e)
    {
        // Events without an InviteOrDeleteData payload are ignored.
        if (e != null && e.Data is InviteOrDeleteData)
        {
            var obj = e.Data as InviteOrDeleteData;
            // A request from the role already on screen is ignored, so repeats from one player do
            // not reset the dialog. A request from another player replaces both the display and
            // the callbacks.
            if (obj.roleId == data.roleId)
            {
                return;
            }
            data = obj;
            disPlay(data);
        }
    }

    public override void onClose()
    {
        base.onClose();
    }


}
