/*
 * Shows one day of the new-player sign-in list and its claim button. onShow takes a
 * NewPlayerSignInfo from the cell's data and fills the icon and count from the new-user table row
 * for that id. setBtnState then maps the entry's state to the button text, sprite, shadow color
 * and enabled flag. A click on an entry in state 1 sends the claim request, and the
 * signChangeNewUser notice that follows carries the claimed id. Only the cell with that id redraws
 * its button and enables its animator. Tapping the icon opens an explanation of the money or item
 * reward.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;
using Data.Beans;

public class CellNewUserSignin : SampleUICell
{
    Image mImgItemBg;
    Image mImgItemIcon;
    Text mTxtNum;
    Button mBtnGet;
    Text mTxtBtn;
    Image imgBtn;
    Shadow shadow;
    Button btnIcon;
    Image objGetSucAnim;

    Animator anmi;

    int itemId;

    NewPlayerSignInfo info;

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
        addButtonListener(mBtnGet, onBtnGetClick);
        addButtonListener(btnIcon, onBtnIcon);
        // WindowNewUserSignin handles the same notice too, and rebuilds the whole list after a
        // delay.
        GED.Singleton.ED.addListener((int)E.EVENT_NOTICE.signChangeNewUser, updataCell);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener((int)E.EVENT_NOTICE.signChangeNewUser, updataCell);
    }

    private void updataCell(BaseEvent e)
    {
        // The notice data is the claimed entry's id as a boxed int; every listening cell receives
        // it, and cells with a different id return untouched.
        int id = (int)e.Data;
        if (id != info.id)
        {
            return;
        }
        setBtnState();
        // Only the matching cell enables its Animator, so just the claimed entry animates.
        anmi.enabled = true;
    }
    private void initComponents()
    {
        mImgItemBg = this.getComponent<Image>(0);
        mImgItemIcon = this.getComponent<Image>(1);
        btnIcon = this.getComponent<Button>(1);
        mTxtNum = this.getComponent<Text>(2);
        mBtnGet = this.getComponent<Button>(3);
        mTxtBtn = this.getComponent<Text>(4);
        imgBtn = this.getComponent<Image>(3);
        shadow = this.getComponent<Shadow>(4);
        objGetSucAnim = this.getComponent<Image>(5);
        anmi = this.getComponent<Animator>(5);
    }

    private void onBtnGetClick()
    {
        // Clicks in any other state do nothing, and setBtnState also disables the button for
        // states 0 and 2.
        if (info.state == 1)
        {
            SignInService.Singleton.reqGetNewPlayerReward(info.id);
        }
    }

    private void onBtnIcon()
    {
        // itemId is set only for item rewards, so a money reward opens the money explanation.
        t_newuersigninBean bean = BeanFactory.getNewuserSigninBean(info.id);
        if (bean.t_award_money != 0)
            PublicWindowManager.Singleton.openMontyExlpain((MoneyType)bean.t_award_money_type, btnIcon.gameObject);
        else
            PublicWindowManager.Singleton.openItemExlpain(PublicSkillItemExplain.Item, itemId, btnIcon.gameObject);
    }

    protected override void onShow()
    {
        base.onShow();
        if (mDatas != null && mDatas[0] is NewPlayerSignInfo)
        {
            info = mDatas[0] as NewPlayerSignInfo;
        }
        initCell();
    }

    void initCell()
    {
        t_newuersigninBean bean = BeanFactory.getNewuserSigninBean(info.id);
        // Money rewards use the currency sprite and the plain amount. Item rewards parse
        // t_award_item as id_count and also set the background sprite from the item row; for
        // example "2005_3" sets itemId to 2005 and shows 3.
        if (bean.t_award_money != 0)
        {
            MoneyType mtype = (MoneyType)bean.t_award_money_type;
            Res.Singleton.SetImageSprite(mImgItemIcon, PlayerInfo.Singleton.getMoneyImgNameByType(mtype));
            setText(mTxtNum, bean.t_award_money.ToString());
        }
        else
        {
            string[] itemInfo = bean.t_award_item.split('_');
            // itemId is kept in a field because onBtnIcon needs it later for the item explanation.
            itemId = int.Parse(itemInfo[0]);
            string num = itemInfo[1];
            t_itemBean itemBean = BeanFactory.getItemBean(itemId);
            Res.Singleton.SetImageSprite(mImgItemIcon, itemBean.t_icon);
            Res.Singleton.SetImageSprite(mImgItemBg, itemBean.t_bg_icon);
            setText(mTxtNum, num);
        }
        setBtnState();
    }

    void setBtnState()
    {
        string atletName = string.Empty;
        // A state outside 0 to 2 matches none of the blocks below, so the text, shadow and enabled
        // flag keep their earlier values.
        if (info.state == 0)
        {
             setText(mTxtBtn, getDayString(info.id));
            mBtnGet.enabled = false;
            atletName = "atlas_sign;xsqd_anniu";
            shadow.effectColor = new Color(65 / 255f, 110 / 255f, 60 / 255f);
        }
        if(info.state == 1)
        {
            setText(mTxtBtn, BeanFactory.getLanguageContent(1090));
            atletName = "atlas_sign;bb_anniu05";
            mBtnGet.enabled = true;
            shadow.effectColor = new Color(177 / 255f, 0 / 255f, 0 / 255f);
        }
        if (info.state == 2)
        {
            setText(mTxtBtn, BeanFactory.getLanguageContent(1091));
            mBtnGet.enabled = false;
            atletName = "atlas_sign;xsqd_anniu02";
            shadow.effectColor = new Color(88 / 255f, 88 / 255f, 88 / 255f);
        }
        // The success image is enabled only in state 2, the state that changeSignState sets after
        // a claim.
        objGetSucAnim.enabled = info.state == 2;
        Res.Singleton.SetImageSprite(imgBtn, atletName);
    }

    string getDayString(int id)
    {
        // Ids 1 to 7 map in order to language entries 1092 through 1098, so id 3 gives 1094; any
        // other id falls back to 1099.
        switch (id)
        {
            case 1:
                return BeanFactory.getLanguageContent(1092);
            case 2:
                return BeanFactory.getLanguageContent(1093);
            case 3:
                return BeanFactory.getLanguageContent(1094);
            case 4:
                return BeanFactory.getLanguageContent(1095);
            case 5:
                return BeanFactory.getLanguageContent(1096);
            case 6:
                return BeanFactory.getLanguageContent(1097);
            case 7:
                return BeanFactory.getLanguageContent(1098);
            default:
                return BeanFactory.getLanguageContent(1099);
        }
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mImgItemBg = null;
        mImgItemIcon = null;
        mTxtNum = null;
        mBtnGet = null;
        mTxtBtn = null;
        imgBtn = null;
        info = null;
        shadow = null;
        btnIcon = null;
        objGetSucAnim = null;
        anmi = null;
    }
}
