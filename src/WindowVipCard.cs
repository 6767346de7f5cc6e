/*
 * A window holding three UIVipCardInfo panels for the week, month and quarter cards. onShow and
 * INIT_VIP_CARD_SUCCEED run Init on all three, which reloads table data and button state.
 * Award-claim and purchase success events refresh only the panel whose card id the event carries
 * and dispatch a COLLECT_GAME_EVENT code for that card.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class WindowVipCard : BaseUIWindow
{
    private Button mBtnClose;
    UIVipCardInfo weekCard;
    UIVipCardInfo monthCard;
    UIVipCardInfo QuarterCard;

    public WindowVipCard() : base()
	{
	}

    protected override void cacheComponents()
    {
        base.cacheComponents();
        UIInterface itfWeekCard = getComponent<UIInterface>(0);
        UIInterface itfMonthCard = getComponent<UIInterface>(1);
        UIInterface itfQuarterCard = getComponent<UIInterface>(2);

        mBtnClose = getComponent<Button>(3);
        // Each panel receives its card id only through Init in updateWindow.
        weekCard = new UIVipCardInfo(itfWeekCard);
        monthCard = new UIVipCardInfo(itfMonthCard);
        QuarterCard = new UIVipCardInfo(itfQuarterCard);
    }

  protected override void clearComponents()
    {
      base.clearComponents();
      weekCard = null;
      monthCard = null;
      QuarterCard = null;
      mBtnClose = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
        //监听领取成功
        SingletonTemplate<GED>.Singleton.ED.addListener(GameEvent.GET_VIP_CARD_AWARD_SUCCEED, updateUIface);
        //监听月卡买成功
        SingletonTemplate<GED>.Singleton.ED.addListener(GameEvent.BUY_VIP_CARD_SUCCEED, updateUIface);
        SingletonTemplate<GED>.Singleton.ED.addListener(GameEvent.INIT_VIP_CARD_SUCCEED, updateWindow);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(GameEvent.GET_VIP_CARD_AWARD_SUCCEED, updateUIface);
        SingletonTemplate<GED>.Singleton.ED.removeListener(GameEvent.BUY_VIP_CARD_SUCCEED, updateUIface);
        SingletonTemplate<GED>.Singleton.ED.removeListener(GameEvent.INIT_VIP_CARD_SUCCEED, updateWindow);
    }

    protected override void onShow()
    {
        base.onShow();
        updateWindow(null);
    }

    /// <summary>
    /// 更新界面
    /// </summary>
    private void updateWindow(BaseEvent e)
    {
        // Init is rerun on every full refresh, so each panel reloads its card row as well as its
        // button state.
        weekCard.Init((int)CardType.WEEKCARD);
        monthCard.Init((int)CardType.MONTHCARD);
        QuarterCard.Init((int)CardType.QUARTERCARD);
    }

    /// <summary>
    /// e.Data must be a boxed int card id; a null event returns early, and an id matching no case
    /// does nothing.
    /// </summary>
    private void updateUIface(BaseEvent e)
    {
        if (e == null)
        { 
            return;
        }
        int cardId = (int)e.Data;
        switch (cardId)
        {
            //周卡
            case (int)CardType.WEEKCARD:
                // Only the button state is refreshed; the card texts set by Init stay as they are.
                weekCard.setBtnState();
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 30401);

                break;
            //月卡
            case (int)CardType.MONTHCARD:
                monthCard.setBtnState();
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 30402);

                break;
            // 季卡
            case (int)CardType.QUARTERCARD:
                QuarterCard.setBtnState();
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 30403);

                break;
        }
    }
}
