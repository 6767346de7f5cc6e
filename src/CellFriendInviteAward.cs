/*
 * Draws one invite-reward entry from a t_friendinviteBean and lets the player claim it. onShow
 * shows the title, the reward (money or item) and whether it has already been claimed. The claim
 * button checks the bean's condition locally and asks FriendService for the reward only when that
 * condition is met. A global FriendGetAwardSuc event carrying the claimed id switches the matching
 * row to its claimed look.
 */
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;
using Message;

public class CellFriendInviteAward : SampleUICell
{
    Text mTxtTitle;
    Image mImgIcon;
    Text mTxtNum;
    Button mBtnGet;
    Image imgBtn;

    /// <summary>
    /// Copied from bean.t_id in onShow and compared with the id carried by the claim event.
    /// </summary>
    int id;

    t_friendinviteBean bean;

    protected override void addListeners()
    {
        base.addListeners();
        initCompents();
        addButtonListener(mBtnGet, onBtnGetClick);
        GED.Singleton.ED.addListener(EventEnum.FriendGetAwardSuc, setBtnState);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(EventEnum.FriendGetAwardSuc, setBtnState);
    }

    void onBtnGetClick()
    {
        // Type 1 needs at least t_parm invites. For example, with t_parm 3 and inviteNum 2, tip
        // 1121 is shown and no request is sent.
        if (bean.t_type == 1)
        {
            if (FriendService.Singleton.inviteNum < bean.t_parm)
            {
                PublicWindowManager.Singleton.openTipWindow(1121, 2);
            }
            else
            {
                // An already claimed reward is never requested again.
                if (!FriendService.Singleton.getAwardListIsGet(id))
                {
                    FriendService.Singleton.reqInviteReward(id);
                }
            }
        }
        else if (bean.t_type == 2)
        {
            // Type 2 needs a nonzero introducerId and a player level of at least t_parm. A missing
            // introducer returns before the level is checked.
            if (FriendService.Singleton.introducerId == 0)
            {
                PublicWindowManager.Singleton.openTipWindow(1122, 2);
                return;
            }
            if (PlayerInfo.Singleton.level < bean.t_parm)
            {
                PublicWindowManager.Singleton.openTipWindow(1123, 2);
            }
            else
            {
                if (!FriendService.Singleton.getAwardListIsGet(id))
                {
                    FriendService.Singleton.reqInviteReward(id);
                }
            }
        }
    }

    void setBtnState(BaseEvent e)
    {
        if (imgBtn == null)
        {
            return;
        }

        // The event data is the claimed award id as an int. Only the row with that id switches to
        // the claimed sprite and disables its button.
        if (e != null && (int)e.Data == id)
        {
            Res.Singleton.SetImageSprite(imgBtn, "atlas_friends;hytj-an04");
            mBtnGet.enabled = false;
        }
    }

    protected override void onShow()
    {
        base.onShow();

        if (mDatas != null && mDatas[0] is t_friendinviteBean)
        {
            bean = mDatas[0] as t_friendinviteBean;
        }

        // bean stays null when no matching datum has ever been shown, and the row is then left
        // untouched.
        if (bean == null)
        {
            return;
        }

        id = bean.t_id;
        setText(mTxtTitle, bean.t_title);
        bool isGet = FriendService.Singleton.getAwardListIsGet(bean.t_id);
        string iname = isGet ? "atlas_friends;hytj-an04" : "atlas_friends;hytj-an03";
        Res.Singleton.SetImageSprite(imgBtn, iname);
        mBtnGet.enabled = !isGet;
        // A nonzero t_award_money means a currency reward shown with its money icon. Otherwise
        // t_award_item is read as an item id and a count joined by '_'. For example, "2001_5"
        // shows item 2001's icon and "X5".
        if (bean.t_award_money != 0)
        {
            string imgName = PlayerInfo.Singleton.getMoneyImgNameByType((MoneyType)bean.t_award_money_type);
            Res.Singleton.SetImageSprite(mImgIcon, imgName);
            setText(mTxtNum, string.Format("X{0}", bean.t_award_money));
        }
        else
        {
            string[] strs = bean.t_award_item.split('_');
            int itemId = int.Parse(strs[0]);
            t_itemBean itemBean = BeanFactory.getItemBean(itemId);
            Res.Singleton.SetImageSprite(mImgIcon, itemBean.t_icon);
            setText(mTxtNum, string.Format("X{0}", strs[1]));
        }
    }

    void initCompents()
    {
        mTxtTitle = getComponent<Text>(0);
        mImgIcon = getComponent<Image>(1);
        mTxtNum = getComponent<Text>(2);
        mBtnGet = getComponent<Button>(3);
        // Slot 3 yields both the claim Button and the Image whose sprite marks it as claimed.
        imgBtn = getComponent<Image>(3);
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mTxtTitle = null;
        mImgIcon = null;
        mTxtNum = null;
        mBtnGet = null;
        imgBtn = null;
    }


}
