/*
 * Window for the new-player sign-in rewards. onShow builds one CellNewUserSignin per entry except
 * id 7, which is shown apart with a model preview and its own claim button. After a claim, the
 * signChangeNewUser notice updates the id-7 controls at once and rebuilds the list 1.5 seconds
 * later. A claim of id 7 also reveals the success object. Closing the window also tells
 * TodayPopWindowManager to close its pop-up.
 */
using System.Collections.Generic;
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.UI;

public class WindowNewUserSignin : BaseUIWindow
{
    SampleContainer mContainerGridVertical; 
    GameObject mCellNewUserSignin;
    UIModelPreview uiModelPreview;
    Text mTxtTitle;
    Button mBtnGetLastDay;
    GameObject objShowGetSuc;
    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainerGridVertical = this.getComponent<SampleContainer>(0);
        mCellNewUserSignin = getGameobject(1);
        UIInterface ins = this.getComponent<UIInterface>(2);
        uiModelPreview = new UIModelPreview(ins);
        mTxtTitle = this.getComponent<Text>(3);
        mBtnGetLastDay = this.getComponent<Button>(4);
        objShowGetSuc = getGameobject(5);

    }
    protected override void clearComponents()
    {
        base.clearComponents();
        mContainerGridVertical = null;
        mCellNewUserSignin = null;
        uiModelPreview = null;
        mTxtTitle = null; 
        mBtnGetLastDay = null;
        objShowGetSuc = null;
    }
    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnGetLastDay, onBtnGetLastDayClick);
        GED.Singleton.ED.addListener((int)E.EVENT_NOTICE.signChangeNewUser, showGetSucAnmin);
        GED.Singleton.ED.addListener((int)E.EVENT_NOTICE.signChangeNewUser, updateWin);
        addButtonListener("btnClose", onClose);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener((int)E.EVENT_NOTICE.signChangeNewUser, showGetSucAnmin);
        GED.Singleton.ED.removeListener((int)E.EVENT_NOTICE.signChangeNewUser, updateWin);
    }

    private void onBtnGetLastDayClick()
    {
        if (SigninSystem.Singleton.getNewuserSigninLastState() == 1)
        {
            // The claim is sent only when id 7 is in state 1; states 0 and 2 show tip 1100
            // instead.
            SignInService.Singleton.reqGetNewPlayerReward(7);
        }
        else
        {
            PublicWindowManager.Singleton.openTipWindow(1100, 2f);
        }
    }

    protected override void onShow()
    {
        base.onShow();
        initWindow();
        initLastAward();
    }

    void updateWin(BaseEvent e)
    {
        setLastAwardState();
        // The cells update and animate themselves on the same notice, and the list is rebuilt from
        // SigninSystem only 1.5 seconds later.
        delayCall(1.5f, () =>
        {
            initWindow();
        });
    }

    void initWindow(BaseEvent e= null)
    {
        List<NewPlayerSignInfo> newuserSignList = SigninSystem.Singleton.newuserSignList;
        List<SampleCell> cells = new List<SampleCell>();
        foreach (NewPlayerSignInfo info in newuserSignList)
        {
            if (info.id == 7)
            {
                continue;
            }
            // Cells are made from the mCellNewUserSignin template with the entry as their data,
            // and the template is hidden afterwards.
            SampleCell cell = SampleCell.create<CellNewUserSignin>(mCellNewUserSignin, this, null,info);
            cells.Add(cell);
        }
        mCellNewUserSignin.SetActive(false);
        mContainerGridVertical.setDatas(cells);
        mContainerGridVertical.display();

        setLastAwardState();
    }

    void initLastAward()
    {
        t_newuersigninBean bean = BeanFactory.getNewuserSigninBean(7);
        // The item id is the part before '_' in row 7's award. Item type 6 previews a hero model
        // by t_params1 along with its name, type 7 the default hero model, and any other type
        // shows no model.
        string[] itemInfo = bean.t_award_item.split('_');
        int itemId = int.Parse(itemInfo[0]);
        t_itemBean itemBean = BeanFactory.getItemBean(itemId);
        switch (itemBean.t_type)
        {
            case 6://卡牌
                int heroId = itemBean.t_params1;
                uiModelPreview.ShowHeroModel(heroId, true);
                uiModelPreview.SetHeroName(heroId);
                break;
            case 7:
                uiModelPreview.ShowHeroDefaultModel(itemBean.t_params1, true);
                uiModelPreview.SetHeroDefName(itemBean.t_params1);
                break;
            default:
                break;
        }
    }

    void setLastAwardState(BaseEvent e = null)
    {
        // State 0 shows the title text and state 1 the claim button, while state 2 hides both.
        mTxtTitle.gameObject.SetActive(SigninSystem.Singleton.getNewuserSigninLastState() == 0);
        mBtnGetLastDay.gameObject.SetActive(SigninSystem.Singleton.getNewuserSigninLastState() == 1);

    }

    void showGetSucAnmin(BaseEvent e)
    {
        int id = (int)e.Data;
        // Only a claim of id 7 reveals objShowGetSuc, and nothing here hides it again.
        if (id != 7)
        {
            return;
        }
        objShowGetSuc.SetActive(true);
    }

    public override void onClose()
    {
        base.onClose();
        TodayPopWindowManager.Singleton.closePopWindow();
    }
}
