/*
 * Drives a daily sign-in panel with a monthly progress slider, a row of reward box cells and one
 * sign button. Init resolves the components first, then refreshes the button and the boxes.
 * setBtnText also refreshes the slider and the boxes, and both it and creatSignBox take an
 * optional BaseEvent. The button label, price display and interactivity depend on whether today is
 * signed and whether a make-up sign is possible. A click sends reqSign(0) for today's sign, or
 * reqSign(1) for a make-up sign once the player can pay the cost stored in global bean 1035.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;

public class UIDailySigninBox : UIInterfaceItem {
    Slider slider;
    GameObject objPrice;
    RectTransform txtBtnSign;

    public UIDailySigninBox(UIInterface face, BaseWindow window) : base(face, window) { }

    public override void Init(object param) {
        base.Init(param);
        // Must run before setBtnText, which reads slider, objPrice and txtBtnSign.
        init();
        setBtnText();
        creatSignBox();
    }

    private void init() {
        slider = getComponent<Slider>(7);
        objPrice = getGameobject(UIConst.ins_repairPrice);
        addButtonListener(UIConst.btnSignin, reqSign, true);
        txtBtnSign = getComponent<RectTransform>(UIConst.txtBtn);
    }

    void reqSign() {
        // An unsigned day always signs for free; the paid make-up path is reached only after today
        // is signed.
        if (!SigninSystem.Singleton.todayIsSigned()) {
            SignInService.Singleton.reqSign(0);
        } else {
            if (SigninSystem.Singleton.getSignListIsCanRepairSign()) {
                // The parameter has the form "type_amount", so "3_100" gives MoneyType 3 and a
                // cost of 100.
                string[] moneyConsumeStr = BeanFactory.getGlobalBean(1035).t_string_param.split('_');
                MoneyType moneyType = (MoneyType)int.Parse(moneyConsumeStr[0]);
                int moneyCost = int.Parse(moneyConsumeStr[1]);
                if (SingletonTemplate<PlayerInfo>.Singleton.getPlayerMoneyIsEnough(moneyType, moneyCost)) {
                    SignInService.Singleton.reqSign(1);
                } else {
                    string moneyName = PlayerInfo.Singleton.getMoneyStringNameByType(moneyType);
                    SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(
                        string.Format(BeanFactory.getLanguageContent(1103), moneyName), 2f);
                }
            } else {
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1104, 2f);
                return;
            }
        }
    }

    public void setBtnText(BaseEvent e = null) {
        creatSignRate();
        creatSignBox();

        if (!SigninSystem.Singleton.todayIsSigned()) {
            // 今日尚未签到
            setText(UIConst.txtBtn, BeanFactory.getLanguageContent(1105));
            objPrice.SetActive(false);
            // With the price hidden, the label sits back at the centre.
            txtBtnSign.anchoredPosition = new Vector2(0, 0);

            return;
        } else if (SigninSystem.Singleton.todayIsSigned() && SigninSystem.Singleton.getSignListIsCanRepairSign()) {
            // 今日签到可补签
            setText(UIConst.txtBtn, BeanFactory.getLanguageContent(1106));

            objPrice.SetActive(true);
            setSignPrice();
            return;
        } else if (SigninSystem.Singleton.todayIsSigned() && !SigninSystem.Singleton.getSignListIsCanRepairSign()) {
            // 不能补签
            setText(UIConst.txtBtn, BeanFactory.getLanguageContent(1107));
            getComponent<Button>(UIConst.btnSignin).interactable = false;
            objPrice.SetActive(false);
            txtBtnSign.anchoredPosition = new Vector2(0, 0);
            return;
        }
    }

    void setSignPrice() {
        string[] moneyConsumeStr = BeanFactory.getGlobalBean(1035).t_string_param.split('_');
        MoneyType moneyType = (MoneyType)int.Parse(moneyConsumeStr[0]);
        string moneyCost = moneyConsumeStr[1];

        setImage(UIConst.imgIcon, PlayerInfo.Singleton.getMoneyImgNameByType(moneyType));
        setText(UIConst.txtPrice, moneyCost);
        // Lifts the label 20 units to make room for the price icon and amount.
        txtBtnSign.anchoredPosition = new Vector2(0, 20);
    }

    void creatSignRate() {
        slider.value = SigninSystem.Singleton.getDailySignRate();
    }

    public void creatSignBox(BaseEvent e = null) {
        GameObject boxItem = getGameobject(UIConst.cellDailySignBox);
        //  设置信息
        List<t_signinboxBean> boxInfo = SigninSystem.Singleton.getThisMonthBox();
        List<SampleCell> cellList = new List<SampleCell>();
        // Stops at Count - 1, so the last entry gets no cell: 5 entries give 4 cells.
        for (int i = 0; i < boxInfo.Count - 1; i++) {
            SampleCell cell = SampleCell.create<CellDailySigninBox>(boxItem, baseWindow, null, new object[] { boxInfo[i] });
            cellList.Add(cell);
        }
        // The template cell is hidden after the copies are made from it.
        boxItem.SetActive(false);

        getComponent<SampleContainer>(UIConst.ContainerHorizon).setDatas(cellList);

        getComponent<SampleContainer>(UIConst.ContainerHorizon).display();
    }
}
