/*
 * Fills a profile card from the ResLookPlayerInfo passed to Init and picks its controls by
 * comparing that player's roleId with the local PlayerInfo singleton's roleId. Init caches the
 * widgets, stores the info and calls display. display copies roleId and voice into fields for the
 * click handlers and chooses one of four layouts: own card, friend, followed (hidden) player, or
 * stranger. deleteFriendRefush reruns display. The public methods that take a BaseEvent redraw one
 * part: name and signature, head, follow label, or voice data.
 */
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.UI;

public class UIFacePlayerData : UIInterfaceItem
{
    private Image mImgFrame;
    private Image mImgHead;
    private Button mBtnChangeName;
    private Text mTxtSite;
    private Button mBtnChangeId;
    private Text txtChangeBtn;
    private Button mBtnChangeSignature;
    private Text mTxtConcernNum;
    private Text mTxtFriendNum;
    private Button btnDelete;
    private Button btnSex;
    private Image imgSex;
    private Button btnHead;

    private GameObject objNumShow;
    private GameObject objFriendNum;
    private GameObject objConcernNum;

    private GameObject objUnfollow;

    private Button btnFollow;
    private Button btnReqAddFriend;
    private Text txtIsFollow;

    /// <summary>
    /// Copy of info.roleId made in display; every click handler checks it against the local roleId
    /// to tell own card from another player's.
    /// </summary>
    private long roleId;
    /// <summary>
    /// Voice bytes from info, which setVoice can later replace; null means the other player has no
    /// recording.
    /// </summary>
    private byte[] voice;

    /// <summary>
    /// Set in Init by an 'as' cast, so a parameter of another type leaves it null and display then
    /// fails on its first use.
    /// </summary>
    private ResLookPlayerInfo info;

    public UIFacePlayerData(UIInterface ins) : base(ins)
    {
       
    }

    public override void Init(object param)
    {
        base.Init(param);
        // Components must be cached before display runs, because display dereferences them without
        // null checks.
        initCompent();
        info = param as ResLookPlayerInfo;
        display();
    }

    private void initCompent() {
        mBtnChangeId = this.getComponent<Button>("btnChangeId");
        // The label is the child named "Text" of the change-id button; display writes the
        // bind-state text into it.
        txtChangeBtn = mBtnChangeId.transform.Find("Text").GetComponent<Text>();
        mImgFrame = this.getComponent<Image>("imgFrame");
        mImgHead = this.getComponent<Image>("imgHead");
        mBtnChangeName = this.getComponent<Button>("btnChangeName");
        mBtnChangeSignature = this.getComponent<Button>("btnChangeSignature");
        // btnSex and imgSex come from the same "imgSex" object, and btnHead comes from "imgHead"
        // as mImgHead does, so the sex icon and the head picture are also the buttons that open
        // their editors.
        btnSex = this.getComponent<Button>("imgSex");
        btnDelete = this.getComponent<Button>("btnDelete");
        imgSex = this.getComponent<Image>("imgSex");
        btnHead = this.getComponent<Button>("imgHead");

        objNumShow = getGameobject("com_NnmShow");
        objFriendNum = getGameobject("txtFriendNum");
        objConcernNum = getGameobject("txtConcernNum");

        objUnfollow = getGameobject("com_Unfollow");
        btnFollow = this.getComponent<Button>("btnFollow");

        btnReqAddFriend = this.getComponent<Button>("btnReqAddFriend");

        txtIsFollow = btnFollow.transform.Find("Text").GetComponent<Text>();
    }

    /// <summary>
    /// Reads name, signature and sex from the local PlayerInfo singleton rather than from info, so
    /// what it writes is always the local player's data.
    /// </summary>
    public void updateNameAndSigna(BaseEvent e)
    {
        setText("txtName",SingletonTemplate<PlayerInfo>.Singleton.name);
        setText("txtSignature", SingletonTemplate<PlayerInfo>.Singleton.signature);
        SingletonTemplate<Res>.Singleton.SetImageSprite(imgSex, SingletonTemplate<PlayerInfo>.Singleton.getSexImgName(SingletonTemplate<PlayerInfo>.Singleton.sex));
    }

    public void updataHead(BaseEvent e)
    {
        if(e != null)
        {
            // e.Data must be a boxed int. Any other payload makes the unboxing cast throw.
            int type = (int)e.Data;
            setHead(type);
        }
    }

    public void deleteFriendRefush(BaseEvent e) {
        display();
    }

    private void setHead(int type) {
        // Head updates only apply to the local player's own card. Other players' heads are drawn
        // by setOtherHead.
        if(info.roleId != SingletonTemplate<PlayerInfo>.Singleton.roleId) {
            return;
        }
        // Type 1 takes the sprite HeadImgManager holds for the local player's URL head. Any other
        // type looks up the head table by headId and sets both icon and frame. A missing row
        // leaves both images unchanged.
        if (type == 1)
        {
            mImgHead.sprite = SingletonTemplate<HeadImgManager>.Singleton.getSelfUrlHead();
        }
        else
        {
            t_head_portraitBean bean = BeanFactory.getHeadBean(SingletonTemplate<PlayerInfo>.Singleton.headId);
            if (bean == null) {
                return;
            }
            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgHead, bean.t_icon);
            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgFrame, bean.t_head_frame);
        }
    }

    private void display()
    {
        roleId = info.roleId;
        voice = info.voice;
        // The level line uses the language entry 1050 as a format string with info.level as its
        // single argument.
        setText("txtPlayerId", info.roleId.ToString());
        SingletonTemplate<Res>.Singleton.SetImageSprite(imgSex, SingletonTemplate<PlayerInfo>.Singleton.getSexImgName(info.sex));
        setText("txtName", info.name);
        setText("txtSite", info.region);
        setText("txtSignature", info.sign);
        setText("txtConcernNum", info.becareds.ToString());
        setText("txtFriendNum", info.friends.ToString());
        setText("txtLevel", string.Format(BeanFactory.getLanguageContent(1050, new object[0]), info.level));

        // The bind label depends on the local player's isBind flag, not on the viewed player.
        string bindTxt = SingletonTemplate<PlayerInfo>.Singleton.isBind ? BeanFactory.getLanguageContent(1062, new object[0]) : BeanFactory.getLanguageContent(1063, new object[0]);
        txtChangeBtn.text = bindTxt;

        // isSelf decides editability: head and sex images stay clickable, the edit buttons and
        // friend/follower counts are visible, and the delete button is hidden only on one's own
        // card.
        bool isSelf = info.roleId == SingletonTemplate<PlayerInfo>.Singleton.roleId;
        btnHead.enabled = isSelf;
        btnSex.enabled = isSelf;
        mBtnChangeSignature.gameObject.SetActive(isSelf);
        mBtnChangeId.gameObject.SetActive(isSelf);
        mBtnChangeName.gameObject.SetActive(isSelf);

        addButtonListener("btnVoice", new UnityEngine.Events.UnityAction(onBtnVoice), true);

        objNumShow.SetActive(isSelf);
        objFriendNum.SetActive(isSelf);
        objConcernNum.SetActive(isSelf);
        btnDelete.gameObject.SetActive(!isSelf);
        // display() can run again (the card is shown twice as the personal window opens), so follow
        // and add-friend listeners are cleared first, and the other buttons' listeners replace the old
        // ones. Otherwise each refresh would stack another handler and one tap would act repeatedly.
        btnFollow.onClick.RemoveAllListeners();
        btnReqAddFriend.onClick.RemoveAllListeners();
        if (isSelf)
        {
            addButtonListener("btnChangeId", new UnityEngine.Events.UnityAction(onBtnChangeIdClick), true);
            addButtonListener("imgSex", new UnityEngine.Events.UnityAction(onBtnSex), true);
            addButtonListener("btnChangeName", new UnityEngine.Events.UnityAction(onBtnChangeName), true);
            addButtonListener("btnChangeSignature", new UnityEngine.Events.UnityAction(onBtnChangeSignature), true);
            addButtonListener("imgHead", new UnityEngine.Events.UnityAction(onBtnChangeHead), true);

           
            btnReqAddFriend.gameObject.SetActive(false);
            btnFollow.gameObject.SetActive(false);
            objUnfollow.SetActive(false);
            // Own card: follow, add-friend and unfollow controls are hidden, and the head is drawn
            // through setHead using info.headType.
            setHead(info.headType);
        }
        else if (SingletonTemplate<FriendService>.Singleton.getPlayerIsMyFriend(info.roleId))
        {
            // Friend: only the delete button and the unfollow group are shown, and the head goes
            // through the friend path of setOtherHead.
            addButtonListener("btnDelete", new UnityEngine.Events.UnityAction(deleteFriend), true);
            btnDelete.gameObject.SetActive(true);
            objUnfollow.SetActive(true);
            btnFollow.gameObject.SetActive(false);
            btnReqAddFriend.gameObject.SetActive(false);
            setOtherHead(true);
        }
        else if (SingletonTemplate<FriendService>.Singleton.getPlayerIsMyHidden(info.roleId))
        {
            // Followed (hidden) player: follow and add-friend buttons are shown, and the follow
            // label is set by setIsFollowText.
            btnDelete.gameObject.SetActive(false);
            btnReqAddFriend.gameObject.SetActive(true);
            btnFollow.gameObject.SetActive(true);

            btnFollow.onClick.AddListener(followPlayer);
            objUnfollow.SetActive(false);
            btnReqAddFriend.onClick.AddListener(reqAddFriend);
            setIsFollowText();
            setOtherHead(true);
        }
        else
        {
            // Stranger: the same two buttons are shown, but the head is drawn from info alone
            // through setOtherHead(false).
            btnDelete.gameObject.SetActive(false);
            objUnfollow.SetActive(false);
            btnFollow.gameObject.SetActive(true);
            btnReqAddFriend.gameObject.SetActive(true);

            btnFollow.onClick.AddListener(followPlayer);
            btnReqAddFriend.onClick.AddListener(reqAddFriend);
            setOtherHead(false);
        }
    }

    private void setOtherHead(bool isFriend) {
        if (isFriend)
        {
            // Friends go through Res.setFriendHead with all head fields. Non-friends with head
            // type 1 use setOtherPlayerHead. Other types use only the table icon and leave the
            // frame as it was.
            SingletonTemplate<Res>.Singleton.setFriendHead(mImgHead, info.roleId, info.headId, info.headUrl, info.headType);
        }
        else {
            if (info.headType == 1)
            {
                SingletonTemplate<Res>.Singleton.setOtherPlayerHead(mImgHead, info.roleId, info.headId, info.headUrl, info.headType);
            }
            else {
                t_head_portraitBean bean = BeanFactory.getHeadBean(info.headId);
                if (bean == null)
                {
                    return;
                }
                SingletonTemplate<Res>.Singleton.SetImageSprite(mImgHead, bean.t_icon);
            }
        }
    }

    /// <summary>
    /// The optional event parameter lets this be called directly from display or used as an event
    /// handler. Only the hidden-list check picks between language entries 1064 and 1065.
    /// </summary>
    public void setIsFollowText(BaseEvent e = null) {
        string showTxt = string.Empty;
        if (SingletonTemplate<FriendService>.Singleton.getPlayerIsMyHidden(info.roleId))
        {
            showTxt = BeanFactory.getLanguageContent(1064, new object[0]);
        }
        else {
            showTxt = BeanFactory.getLanguageContent(1065, new object[0]);
        }
        txtIsFollow.text = showTxt;
    }

    private void followPlayer() {
        // Acts as a toggle. A player already in the hidden list is sent with argument 2, any other
        // player with 1.
        if (SingletonTemplate<FriendService>.Singleton.getPlayerIsMyHidden(info.roleId))
        {
            SingletonTemplate<FriendService>.Singleton.reqAddHiddenLover(info.roleId, 2);
        }
        else
        {
            SingletonTemplate<FriendService>.Singleton.reqAddHiddenLover(info.roleId, 1);
        }
    }

    private void reqAddFriend() {
        // Checked again at click time. A player who is already a friend gets tip 1066 for two
        // seconds and no request is sent.
        if (SingletonTemplate<FriendService>.Singleton.getPlayerIsMyFriend(info.roleId))
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1066, 2.0f);
            return;
        }
        SingletonTemplate<FriendService>.Singleton.reqAddFriend(info.roleId, string.Empty);
    }

    private void deleteFriend()
    {
        // Uses the roleId field captured by display, and deletes only after the player confirms
        // pop window 1067.
        if (roleId == SingletonTemplate<PlayerInfo>.Singleton.roleId)
        {
            return;
        }
        SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow(1067, delegate ()
        {
            SingletonTemplate<FriendService>.Singleton.reqDeleteFriend(roleId);
        });
    }
    private void onBtnChangeIdClick()
    {
        if (roleId != SingletonTemplate<PlayerInfo>.Singleton.roleId)
        {
            return;
        }
        // After confirming pop window 1068, this button logs the player out through QuickManager.
        // It does not send an id change.
        SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow(1068, delegate ()
        {
            SingletonBehaviour<QuickManager>.Singleton.reqLogout();
        });
    }

    private void onBtnChangeName()
    {
        if (roleId != SingletonTemplate<PlayerInfo>.Singleton.roleId) {
            return;
        }
        // Text typed into the ChangeName input window is passed unchanged to reqChangePlayerName.
        // The last two arguments are the window's button labels.
        SingletonTemplate<PublicWindowManager>.Singleton.openInputWindow(InputWindowType.ChangeName, delegate (string text)
        {
            SingletonTemplate<PlayerService>.Singleton.reqChangePlayerName(text);
        }, null, "取消", "确定");
    }

    private void onBtnChangeSignature()
    {
        if (roleId != SingletonTemplate<PlayerInfo>.Singleton.roleId)
        {
            return;
        }
        SingletonTemplate<PublicWindowManager>.Singleton.openInputWindow(InputWindowType.ChangeSign, delegate (string text)
        {
            SingletonTemplate<PlayerService>.Singleton.reqChangePlayerSignature(text);
        }, null, "取消", "确定");
    }

    private void onBtnVoice() {
        // On another player's card a tap plays their voice bytes, or shows tip 1069 when there are
        // none. On one's own card it opens the recording window with the current bytes, unless
        // that window is already open.
        if (roleId != SingletonTemplate<PlayerInfo>.Singleton.roleId)
        {
            if (voice != null)
            {
                SingletonBehaviour<AudioManager>.Singleton.playServiceVoice(voice);
            }
            else
            {
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1069,2f);
            }
        }
        else
        {
            if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowRecordingVoice))
            {
                SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowRecordingVoice, voice);
            }
        }
    }

    public void setVoice(BaseEvent e) {
        // Only a byte[] payload replaces the stored voice. Null events and other payloads leave it
        // unchanged.
        if(e != null && e.Data is byte[])
        {
            this.voice = e.Data as byte[];
        }
    }

    private void onBtnSex()
    {
        if (roleId != SingletonTemplate<PlayerInfo>.Singleton.roleId) {
            return;
        }
        // Sends reqChangeSex with no argument once pop window 1070 is confirmed, so the new value
        // is not chosen here.
        SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow(1070, delegate ()
        {
            SingletonTemplate<PlayerService>.Singleton.reqChangeSex();
        });
    }

    private void onBtnChangeHead()
    {
        if (roleId != SingletonTemplate<PlayerInfo>.Singleton.roleId)
        {
            return;
        }
        // Guard against opening a second change-head window while one is already open.
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowChangeHead))
        {
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowChangeHead, null);
        }
    }
}
