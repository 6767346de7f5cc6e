/*
 * Window for the monthly sign-in. It shows a grid of CellDailySignin cells with a signed/total
 * count, a box strip driven through UIDailySigninBox, and a grand prize. The grand prize is the
 * cumulative box with the highest day requirement, shown as a model with its own claim button.
 * Controls are looked up by name in cacheComponents. On signChange the window rebuilds the grid
 * and calls UISignBox.setBtnText. On signChangeAward it rebuilds the boxes, and switches to the
 * claimed look when the id is the grand prize's.
 */
using System.Collections.Generic;
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.UI;


public class WindowSigninToday : BaseUIWindow
{
    UIInterface mIns_ModelPreview;
    Text mTxtSignRate;
    SampleContainer mContainerGridVertical;
    GameObject mCellTodaySignin;
    UIInterface mCom_DailySignBox;
    Button mBtnClose;
    Button btnGetLastAward;

    GameObject objTip;
    GameObject objIsGet;
    UIModelPreview modelShow;
    UIDailySigninBox UISignBox;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mIns_ModelPreview = this.getComponent<UIInterface>("ins_ModelPreview");
        mTxtSignRate = this.getComponent<Text>("txtSignRate");
        mContainerGridVertical = this.getComponent<SampleContainer>("ContainerGridVertical");
        mCellTodaySignin =getGameobject("cellTodaySignin");
        mCom_DailySignBox = this.getComponent<UIInterface>("com_DailySignBox");
        mBtnClose =this.getComponent<Button>("btnClose");
        objTip = getGameobject("txtTip");
        btnGetLastAward = this.getComponent<Button>("btnGetLastDay");
        objIsGet = getGameobject("imgIsGet");
        modelShow = new UIModelPreview(mIns_ModelPreview);
        UISignBox = new UIDailySigninBox(mCom_DailySignBox, this);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mIns_ModelPreview = null;
        mTxtSignRate = null;
        mContainerGridVertical = null;
        mCellTodaySignin = null;
        mCom_DailySignBox = null;
        mBtnClose= null;
        modelShow.RemovePreview();
        modelShow = null;
        btnGetLastAward = null;
        objTip = null;
        objIsGet = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, closeWindow);
        addButtonListener(btnGetLastAward, getMaxAward);

        GED.Singleton.ED.addListener((int)E.EVENT_NOTICE.signChange, initWindow);
        GED.Singleton.ED.addListener((int)E.EVENT_NOTICE.signChange, UISignBox.setBtnText);
        GED.Singleton.ED.addListener((int)E.EVENT_NOTICE.signChangeAward, UISignBox.creatSignBox);
        GED.Singleton.ED.addListener((int)E.EVENT_NOTICE.signChangeAward, getMaxAwardRefush);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener((int)E.EVENT_NOTICE.signChange, initWindow);
        GED.Singleton.ED.removeListener((int)E.EVENT_NOTICE.signChange, UISignBox.setBtnText);
        GED.Singleton.ED.removeListener((int)E.EVENT_NOTICE.signChangeAward, UISignBox.creatSignBox);
        GED.Singleton.ED.removeListener((int)E.EVENT_NOTICE.signChangeAward, getMaxAwardRefush);
        
    }

    protected override void onShow()
    {
        base.onShow();
        initWindow();
        setGrandPrizeModel();
        // Init is called with a null event, so the box setup runs here without notice data.
        UISignBox.Init(null);
    }

    void getMaxAward()
    {
        // Once the grand prize id is in curMonthAward, a click shows tip 1108 instead of sending
        // another request.
        if (!SigninSystem.Singleton.MaxDailySigninAwardIsGet())
        {
            SignInService.Singleton.reqGetAccumulateReward(SigninSystem.Singleton.getMaxDailySigninAward().t_id);
        }
        else
        {
            PublicWindowManager.Singleton.openTipWindow(1108, 2f);
        }
    }

    void getMaxAwardRefush(BaseEvent e)
    {
        // The event data is the claimed box id. Only the grand prize id changes the tip, button
        // and claimed marker, and other boxes are left to the box strip.
        if (e== null)
        {
            return;
        }
        if(SigninSystem.Singleton.getMaxDailySigninAward().t_id == (int)e.Data)
        {
            objTip.SetActive(false);
            btnGetLastAward.gameObject.SetActive(false);
            objIsGet.SetActive(true);
        }
    }

    void initWindow(BaseEvent e = null)
    {
        List<SignInfo> signList = SigninSystem.Singleton.signList;
        int curSignCount = SigninSystem.Singleton.getSignedDayNum();
        // The total is the number of entries in signList, not a fixed count; for example, 12
        // signed of 30 entries shows 12/30, while getDailySignRate divides by 25.
        int needSignCount = signList.Count; 
        setText(mTxtSignRate,string.Format("{0}/{1}",curSignCount, needSignCount));
        List<SampleCell> cells = new List<SampleCell>();
        foreach (SignInfo info in signList)
        {
            // Every signList entry gets a cell, including entries that CellDailySignin leaves
            // blank because they have no table row.
            SampleCell cell = SampleCell.create<CellDailySignin>(mCellTodaySignin, this, null, info);
            cells.Add(cell);
        }
        mCellTodaySignin.SetActive(false);
        mContainerGridVertical.setDatas(cells);
        mContainerGridVertical.display();

        // With every entry signed, the tip hides and exactly one of the claim button or the
        // claimed marker shows, depending on curMonthAward. Otherwise both stay hidden.
        bool isSignFull = curSignCount == needSignCount;
        objTip.SetActive(!isSignFull);
        btnGetLastAward.gameObject.SetActive(isSignFull && !SigninSystem.Singleton.MaxDailySigninAwardIsGet());
        objIsGet.SetActive(isSignFull && SigninSystem.Singleton.MaxDailySigninAwardIsGet());
    }

    void setGrandPrizeModel()
    {
        t_signinboxBean bean = SigninSystem.Singleton.getMaxDailySigninAward();
        // A grand prize with no item award leaves the preview empty; otherwise the item id is the
        // part before '_'.
        if (bean.t_award_item.isNullOrEmpty())
        {
            return;
        }
        int itemId = int.Parse(bean.t_award_item.split('_')[0]);
        t_itemBean itemBean = BeanFactory.getItemBean(itemId);
        switch (itemBean.t_type)
        {
            // t_params1 is the skin id for a card (6) and the hero id for a trial card (7); other
            // item types show nothing.
            case 6://卡牌
                int heroId = itemBean.t_params1;
                modelShow.ShowHeroModel(heroId, true);
                modelShow.SetHeroName(heroId);
                break;
            case 7:
                modelShow.ShowHeroDefaultModel(itemBean.t_params1, true);
                modelShow.SetHeroDefName(itemBean.t_params1);
                break;
            default:
                break;
        }
    }
    private void closeWindow()
    {
        onClose();
        // onClose runs first, and then TodayPopWindowManager closes its pop-up, the same order as
        // WindowNewUserSignin.onClose.
        TodayPopWindowManager.Singleton.closePopWindow();
    }
}
