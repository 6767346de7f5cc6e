/*
 * Shows who invited the player and lists the rewards for friend-invite entries of type 1 and 2's
 * counterpart, type 2. A nonzero introducerId means a referrer is set. In that case the panel
 * shows the referrer id as text; otherwise it shows an input field and a button for entering one.
 * Init must run first, because it fills the component fields that the click handler and
 * setReferrerState use. setReferrerState later applies the same show/hide rule from an event's
 * data, for example after a referrer has been added.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;
using System.Collections.Generic;

public class UIInviteReferrerInfo : UIInterfaceItem
{
    private Text mTxtReferrerId = null;
    private InputField mCom_InputField = null;
    private Button mBtnInviteOther = null;
    private SampleContainer mContainerVertical = null;
    private GameObject mCellInviteAward = null;

    public UIInviteReferrerInfo(UIInterface ins, BaseWindow window) : base(ins, window) { }

    private void initCompents()
    {
        mTxtReferrerId = this.getComponent<Text>("txtReferrerId");
        mCom_InputField = this.getComponent<InputField>("com_InputField");
        // Integer-only input with at most 9 characters keeps any entry within long range, for
        // example 999999999.
        mCom_InputField.contentType = InputField.ContentType.IntegerNumber;
        mCom_InputField.characterLimit = 9;


        mBtnInviteOther = this.getComponent<Button>("btnInviteOther");
        mContainerVertical = this.getComponent<SampleContainer>("ContainerVertical");
        mCellInviteAward = getGameobject("cellInviteAward");


        addButtonListener("btnInviteOther", onBtnInviteOtherClick);
    }

    private void onBtnInviteOtherClick()
    {
        // Empty input, or input that is no number (a lone minus sign), shows tip 1128 and sends
        // nothing.
        long inviterId;
        if (mCom_InputField.text.isNullOrEmpty() || !long.TryParse(mCom_InputField.text, out inviterId))
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1128);
            return;
        }
        // The request is sent only while no referrer is set. Otherwise the click does nothing and
        // the typed text stays in the field.
        if(SingletonTemplate<FriendService>.Singleton.introducerId == 0)
        {
            SingletonTemplate<FriendService>.Singleton.reqAddInviter(inviterId);
            mCom_InputField.text = string.Empty;
        }
    }

    public override void Init(System.Object param)
    {
        base.Init(param);

        // This must run before the lines below, because they dereference the fields it assigns.
        initCompents();
        
        bool isHadBeenInvited = SingletonTemplate<FriendService>.Singleton.introducerId != 0;
        mCom_InputField.gameObject.SetActive(!isHadBeenInvited);
        mTxtReferrerId.gameObject.SetActive(isHadBeenInvited);
        mBtnInviteOther.gameObject.SetActive(!isHadBeenInvited);

        // The id is written even when it is 0, but in that case its text object was just hidden.
        setText("txtReferrerId", SingletonTemplate<FriendService>.Singleton.introducerId.ToString());
        // In this panel, txtInviterNum shows the player's level, not an invite count.
        setText("txtInviterNum", SingletonTemplate<PlayerInfo>.Singleton.level.ToString());

        List<SampleCell> datas = new List<SampleCell>();
        List<t_friendinviteBean> list = BeanFactory.getFriendInviteListByType(2);
        foreach (t_friendinviteBean bean in list)
        {
            SampleCell sampleCell = SampleCell.create<CellFriendInviteAward>(mCellInviteAward, baseWindow, null, bean);
            datas.Add(sampleCell);
        }

        mContainerVertical.setDatas(datas);
        mContainerVertical.display();

        // The template cell is hidden only after all the rows have been copied from it.
        mCellInviteAward.SetActive(false);
    }

    public void setReferrerState(BaseEvent e)
    {
        // A null event leaves the panel as it is.
        if (e != null)
        {
            // The event data is read as the referrer id. For example, 12345 hides the input and
            // the button and shows "12345", while 0 restores the input state.
            mCom_InputField.gameObject.SetActive(Convert.ToInt64(e.Data) == 0);
            mTxtReferrerId.gameObject.SetActive(Convert.ToInt64(e.Data) != 0);
            mBtnInviteOther.gameObject.SetActive(Convert.ToInt64(e.Data) == 0);

            setText("txtReferrerId", Convert.ToInt64(e.Data).ToString());
        }
    }
}
