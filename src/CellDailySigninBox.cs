/*
 * Shows one cumulative sign-in reward box for the current month and lets the player claim it. The
 * box row arrives as the cell's first data item. Its t_day is compared with SigninSystem's
 * signed-day count, and its id is checked against curMonthAward, the ids already claimed this
 * month. Those two checks pick the highlight, the open or closed icon and whether the button
 * responds.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Events;
using Message;
using Data.Beans;

public class CellDailySigninBox : SampleUICell
{
    Image mImgBoxIcon;
    Button btnBox;
    Text txtDay;
    Image imgIsEnough;

    GameObject obj;

    t_signinboxBean bean ;

    private void initComponents()
    {
        mImgBoxIcon = getComponent<Image>(0);
        btnBox = getComponent<Button>(0);
        txtDay = getComponent<Text>(1);
        imgIsEnough = getComponent<Image>(2);
        obj = getGameobject(3);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
        addButtonListener(btnBox, onBtnBox);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
    }

    private void onBtnBox()
    {
        // The claim request is sent only once the signed days reach t_day; for example, with 7
        // signed days a 10-day box shows tip 1101 instead.
        if(SigninSystem.Singleton.getSignedDayNum() >= bean.t_day)
        {
            SignInService.Singleton.reqGetAccumulateReward(bean.t_id);
        }
        else
        {
            PublicWindowManager.Singleton.openTipWindow(1101, 2f);
        }
    }

    protected override void onShow()
    {
        base.onShow();
        if (mDatas != null && mDatas[0] is t_signinboxBean)
        {
            bean = mDatas[0] as t_signinboxBean;
        }
        initCell();
    }

    private void initCell()
    {
        int needDay = bean.t_day;
        imgIsEnough.gameObject.SetActive(SigninSystem.Singleton.getSignedDayNum() >=needDay);
        setText(txtDay, string.Format(BeanFactory.getLanguageContent(1102),bean.t_day));
        // The highlight shows only for a box whose day count is reached but whose id is not yet in
        // curMonthAward. A claimed box gets the open icon and a disabled button.
        obj.SetActive(SigninSystem.Singleton.getSignedDayNum()>= needDay && !SigninSystem.Singleton.curMonthAward.Contains(bean.t_id));
        if (SigninSystem.Singleton.curMonthAward.Contains(bean.t_id))
        {
            Res.Singleton.SetImageSprite(mImgBoxIcon, bean.t_openboxicon);
            btnBox.enabled = false;
        }
        else
        {
            Res.Singleton.SetImageSprite(mImgBoxIcon, bean.t_boxicon);
            btnBox.enabled = true;
        }
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mImgBoxIcon = null;
        btnBox = null;
        txtDay= null;
        imgIsEnough = null;
        obj = null;
    }
}
