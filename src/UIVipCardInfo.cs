/*
 * Drives one VIP card panel inside WindowVipCard, identified by the card id passed to Init. Init
 * loads the card row, fills the award and purchase text, then calls setBtnState, which picks an
 * owned view or a buy view from CardService's remaining-day count and award-claimed flag. The get
 * button claims the award or offers renewal, and the buy button checks the player's money before
 * asking CardService to buy. Both first dispatch a COLLECT_GAME_EVENT code chosen by card type.
 * WindowVipCard calls Init again on a full refresh and only setBtnState after claim or purchase
 * events.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIVipCardInfo:UIInterfaceItem
{
    int cardId;
    Data.Beans.t_cardBean cardBean; 
    public UIVipCardInfo(UIInterface ins):base(ins)
    {
    }

    public override void Init(object param)
    {
        base.Init(param);

        // param must be a boxed int; unboxing any other type throws InvalidCastException, and null
        // throws NullReferenceException.
        cardId = (int)param;
        init();

        addButtonListener("btnGet", getAwardOrRenew, true);
        addButtonListener("btnBuy", buyCard, true);
    }

    private void init()
    {
        cardBean = BeanFactory.getVipCardBean(cardId);

        MoneyType earnType = (MoneyType)cardBean.t_buy_currency_type;
        // The int amount and the currency name are joined with no separator, so an amount of 100
        // is followed directly by the name for its money type.
        setText("txtOnceAwardNum", cardBean.t_buy_currency + SingletonTemplate<PlayerInfo>.Singleton.getMoneyStringNameByType(earnType));


        MoneyType currencyType = (MoneyType)cardBean.t_currency_type;
        // Language entry 950 is formatted with the day count, the currency amount and the name of
        // its money type.
        setText("txtBuyDec", string.Format(BeanFactory.getLanguageContent(950), cardBean.t_day, cardBean.t_currency, SingletonTemplate<PlayerInfo>.Singleton.getMoneyStringNameByType(currencyType)));

        setBtnState();
    }

    public void setBtnState()
    {
        // The result is a day count, and any value above 0 counts as owned.
        int cardDay = SingletonTemplate<CardService>.Singleton.getPlayerIsHaveVipCardByType(cardId);
        bool isHave = cardDay > 0;

        bool isGet = SingletonTemplate<CardService>.Singleton.getPlayerIsGetVipCardAwardByType(cardId);

        getGameobject("com_GetCompent").SetActive(isHave);
        getGameobject("com_BuyCompent").SetActive(!isHave);

        if (isHave)
        {
            setText("txtDay",string.Format( BeanFactory.getLanguageContent(952), cardDay));

            // An owned card with 1 or 2 days left whose award is already claimed shows entry 951.
            // For example, cardDay 2 with a claimed award takes this branch, while cardDay 3 with
            // a claimed award falls to the else branch, shows entry 953 and greys the button.
            if (cardDay > 0 && cardDay <= 2 && SingletonTemplate<CardService>.Singleton.getPlayerIsGetVipCardAwardByType(cardId))
            {
                setText("txtGet", BeanFactory.getLanguageContent(951));
            }
            else
            {
                string txtStr = isGet ? BeanFactory.getLanguageContent(953) : BeanFactory.getLanguageContent(954);
                Text txtGet = getComponent<Text>("txtGet");
                txtGet.text = txtStr;
                Shadow shadow = txtGet.GetComponent<Shadow>();

                // The shadow color and the grey state of the button both follow the claimed flag.
                Color col = isGet ? new Color(88f / 255, 88f / 255, 88f / 255) : new Color(13f / 255, 86f / 255, 4f / 255);
                shadow.effectColor = col;
                Tools.ImageGreyToggle(getComponent<Image>("btnGet"), isGet);
            }
        }
        else
        { 
            // The buy view shows t_price in the money type t_type, the same pair that buyCard
            // checks.
            setText("txtBuyPrice", cardBean.t_price.ToString());

            MoneyType type = (MoneyType)cardBean.t_type;
            setImage("imgBuyType", SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType(type));
        }
       
    }

    private void buyCard()
    {
        codingBuyToTd();
        MoneyType type = (MoneyType)cardBean.t_type;
        // When money runs short, the tip names the missing currency through language entry 955.
        bool isEnough = SingletonTemplate<PlayerInfo>.Singleton.getPlayerMoneyIsEnough(type, cardBean.t_price);

        if (isEnough)
        {
            SingletonTemplate<CardService>.Singleton.reqBuyCard(cardId);
        }
        else
        {  
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(string.Format(BeanFactory.getLanguageContent(955),SingletonTemplate<PlayerInfo>.Singleton.getMoneyStringNameByType(type)), 2f);
        }
    }

    /// <summary>
    /// When the award is already claimed, only cards with 1 or 2 days left react, opening a popup
    /// with buyCard as its callback; claimed cards with more days do nothing. An unclaimed award
    /// goes to CardService.reqCardInfo.
    /// </summary>
    private void getAwardOrRenew()
    {
        codingGetToTd();
        bool isGet = SingletonTemplate<CardService>.Singleton.getPlayerIsGetVipCardAwardByType(cardId);
        int cardDay = SingletonTemplate<CardService>.Singleton.getPlayerIsHaveVipCardByType(cardId);

        if (isGet)
        { 
            if (cardDay > 0 && cardDay <= 2)
            { 
                string content = BeanFactory.getLanguageContent(956);
                SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow(content, buyCard); 
            }
        }
        else
        {
            SingletonTemplate<CardService>.Singleton.reqCardInfo(cardId);
        }
    }

    private void codingBuyToTd()
    {
        // WEEKCARD and MONTHCARD have their own codes; every other id, QUARTERCARD included, gets
        // the third.
        if (cardId == (int)CardType.WEEKCARD)
        {
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT,30301);
        }
        else if (cardId == (int)CardType.MONTHCARD)
        {
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 30302);
        }
        else
        {
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 30303);
        }
    }

    private void codingGetToTd()
    {
        // Same split as codingBuyToTd, with the get-button codes.
        if (cardId == (int)CardType.WEEKCARD)
        {
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 30501);
        }
        else if (cardId == (int)CardType.MONTHCARD)
        {
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 30502);
        }
        else
        {
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 30503);
        }
    }
}
