/*
 * Renders one day of the monthly sign-in grid from the SignInfo passed as the cell's first data
 * item. The reward icon and count come from the sign-in table row for that entry's id, and two
 * overlay images mark a signed or repairable day. Components are fetched by index inside
 * addListeners, so onShow, which reads them, depends on addListeners having run first.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;
using Data.Beans;

public class CellDailySignin : SampleUICell
{
    Image mImgItemIcon;
    Text mTxtNum;
    Image mImgIsRepair;
    Image mImgSigned;
    int day;
    private void initComponents()
    {
        mImgItemIcon = getComponent<Image>(0);
        mTxtNum = getComponent<Text>(1);
        mImgIsRepair = getComponent<Image>(2);
        mImgSigned = getComponent<Image>(3);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
    }

    protected override void removeListeners()
    {
        base.removeListeners();
    }
    protected override void onShow()
    {
        base.onShow();
        if (mDatas != null && mDatas[0] is SignInfo)
        {
            initCell((SignInfo)mDatas[0]);
        }
    }

    void initCell(SignInfo info)
    {
        t_signinBean bean = BeanFactory.getSignBean(info.id);
        // An entry without a table row shows nothing, as SigninSystem skips it.
        if (bean == null)
            return;
        day = bean.t_day;
        // A nonzero money amount takes precedence, and t_award_item is read only otherwise, in the
        // form id_count; for example "1001_5" shows item 1001's icon with the text "X5".
        if (bean.t_award_money != 0)
        {
            var moneyName = PlayerInfo.Singleton.getMoneyImgNameByType((MoneyType)bean.t_award_money_type);
            Res.Singleton.SetImageSprite(mImgItemIcon, moneyName);
            setText(mTxtNum, string.Format("X{0}",bean.t_award_money.ToString()));
        }
        else
        {
            string[] itemInfo = bean.t_award_item.split('_');
            int itemId = int.Parse(itemInfo[0]);
            string num = itemInfo[1];
            t_itemBean itemBean = BeanFactory.getItemBean(itemId);
            Res.Singleton.SetImageSprite(mImgItemIcon, itemBean.t_icon);
            setText(mTxtNum, string.Format("X{0}",num));
        }
        // State 2 shows the repair marker and state 1 the signed marker, so any other state, such
        // as 0, hides both.
        mImgIsRepair.gameObject.SetActive(info.state == 2);
        mImgSigned.gameObject.SetActive(info.state == 1);
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mImgItemIcon = null;
        mTxtNum = null;
        mImgIsRepair = null;
        mImgSigned = null;
    }
}
