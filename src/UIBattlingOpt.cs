/*
 * Drives the in-battle control panel: Init wires four buttons to skill, bomb and item actions,
 * looks up the cooldown overlays, and fills icons, MP costs and counters from the main player's
 * first two skills and the chosen battle item. Outside code then feeds it events. A skill-use
 * event starts a cooldown on that slot's overlay, an MP event greys icons the player cannot
 * afford, and an item-use reply updates the count and starts the item cooldown. All three overlays
 * share the timeOver coroutine, which shrinks fillAmount from 1 to 0 while the overlay takes
 * pointer events.
 */
using Data.Beans;
using DG.Tweening;
using Message;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIBattlingOpt : UIInterfaceItem
{
    // 技能按钮相关
    private	Image imgCd1;	// cd图片1
    private	Image imgCd2;	// cd图片2
    private Image imgCdItem;// 投掷物品CD
    private	Image img_skillIcon1;	// 技能图标1
    private	Image img_skillIcon2;	// 技能图标2
    private ActorPlayer mainPlayer;
    private	Skill skill1;
    private Skill skill2;
    /// <summary>
    /// MP costs of the two skills, compared with current MP in setSkillMpState; they stay 0 when
    /// SetSkllIcon returns early.
    /// </summary>
    private int skill1NeedMp;
    private int skill2NeedMp;
    /// <summary>
    /// Item cooldown in seconds as passed to timeOver, read once in Init from a global bean.
    /// </summary>
    private int itemCd;

    public UIBattlingOpt(UIInterface ins, BaseWindow win) : base(ins, win)
    {
    }

    public override void Init(object param)
    {
        addButtonListener("btnSkill1", useSkill1);
        addButtonListener("btnSkill2", useSkill2);
        addButtonListener("btnBoom", onBtnCreatBoom);
        addButtonListener("btnThrowItem", onBtnUseBattleItem);
        img_skillIcon1 = getComponent<Image>("img_skillIcon1");
        img_skillIcon2 = getComponent<Image>("img_skillIcon2");
        imgCd1 = getComponent<Image>("imgCd1");
        imgCd2 = getComponent<Image>("imgCd2");
        imgCdItem = getComponent<Image>("imgCditem");
        setImgInit(imgCd1);
        setImgInit(imgCd2);
        this.setImgInit(imgCdItem);
        itemCd = BeanFactory.getGlobalBean(1110).t_int_param;
        // Runs last because it hides imgCdItem, which must already be looked up by then.
        this.SetSkllIcon();
    }

    void setImgInit(Image img)
    {
        // Overlays start empty and let clicks through until timeOver starts a cooldown.
        img.raycastTarget = false;
        img.fillAmount = 0;
    }

    void SetSkllIcon()
    {
        mainPlayer = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
        if (mainPlayer == null)
        {
            Logger.err("mainPlayer == null");
            return;
        }
        skill1 = mainPlayer.skillManager.GetSkillByIndex(0);
        if (skill1 == null)
        {
            Logger.err("skill1 == null");
            return;
        }
        skill2 = mainPlayer.skillManager.GetSkillByIndex(1);
        if (skill2 == null)
        {
            Logger.err("skill2 == null");
            return;
        }
        skill1NeedMp = (int)skill1.mSkillBean.t_cost_mp;
        skill2NeedMp = (int)skill2.mSkillBean.t_cost_mp;
        this.setImage("img_skillIcon1", skill1.mSkillBean.t_icon);
        this.setImage("img_skillIcon2", skill2.mSkillBean.t_icon);
        this.initCurPopAndItemNum(mainPlayer.mPropertyManager.getProperty(ActorPropertyType.PopNum));
        // An item id of 0 means no battle item is set, so both the item button and its overlay are
        // hidden.
        if (BattingData.useItemId == 0)
        {
            getComponent<Image>("btnThrowItem").gameObject.SetActive(false);
            imgCdItem.gameObject.SetActive(false);
            return;
        }
        Data.Beans.t_itemBean itemBean = BeanFactory.getItemBean(BattingData.useItemId);
        this.getComponent<Image>("btnThrowItem").gameObject.SetActive(itemBean != null);
        this.imgCdItem.gameObject.SetActive(itemBean != null);
        if (itemBean == null)
            return;
        this.setImage("img_itemIcon", itemBean.t_icon);
    }

    public void popNumShow(int i)
    {
        this.setText("txtBoomNum", i.ToString());
    }

    void useSkill1()
    {
        skill1.ReqUseSkill();
    }

    void useSkill2()
    {
        skill2.ReqUseSkill();
    }

    public void setSkillCDAndState(BaseEvent e)
    {
        if (e == null)
            return;
        // Event data carries the used skill's id; any id that is not skill1's drives slot 2.
        int skillId = (int)e.Data;
        if (skill1.skillId == skillId)
        {
            baseWindow.startCoroutine(timeOver(1, skill1.mSkillBean.t_cooldown / 1000));
        }
        else
        {
            baseWindow.startCoroutine(timeOver(2, skill2.mSkillBean.t_cooldown / 1000));
        }
    }

    public void setSkillMpState(BaseEvent e)
    {
        if (e == null)
            return;
        int mp = (int)e.Data;
        // Each icon goes grey while MP is below its cost: with a cost of 30, MP 20 greys it and MP
        // 30 does not.
        Tools.ImageGreyToggle(img_skillIcon1,mp < skill1NeedMp);
        Tools.ImageGreyToggle(img_skillIcon2,mp < skill2NeedMp);
    }
    IEnumerator timeOver(int index, float coolTime)
    {
		float allTime = coolTime;
		Image img = getIndexImage(index);
		// The overlay takes pointer events for the whole cooldown; they are turned off again when
		// the time runs out. A cooldown of 0 s has none, so the button stays free.
		img.raycastTarget = coolTime > 0;
		float nowTime = Time.time;
		while(coolTime > 0)
		{
			yield return new WaitForSeconds(0.01f);
			// Remaining time is measured against Time.time at the start, not by counting waits, so
			// a frame longer than 0.01 s still gives the right fill. A 5 s cooldown after 2 s
			// gives 3 / 5 = 0.6.
			float remainTime = allTime - (Time.time - nowTime);
			float value = remainTime / allTime;
			img.fillAmount = value;
			// Once time is up the overlay is cleared and made click-through again, which ends the
			// loop.
			if(remainTime <= 0)
			{
				img.raycastTarget = false;
				img.fillAmount = 0;
				break;
			}
		}
		yield return null;
	}
	
	/// <summary>
	/// Indexes 1 and 2 are the skill slots; any other index, such as the 3 used for items, maps to
	/// the item overlay.
	/// </summary>
	Image getIndexImage(int index)
	{
		if(index == 1)
		{
			return imgCd1;
		}
		else if(index == 2)
		{
			return imgCd2;
		}
		else
		{
			return imgCdItem;
		}
	}

    /// <summary>
    /// 生产炸弹
    /// </summary>
    void onBtnCreatBoom()
    {
        if (SingletonTemplate<PlayerManager>.Singleton.MainPlayer.isCanMove())
            SingletonTemplate<FightService>.Singleton.reqCreatBomm(); 
        // The guide event fires on every press, even when the bomb request is skipped because the
        // player cannot move.
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent((uint)ENGDEvent.GUIDE_MACTHSTEP, null);
    }

    void onBtnUseBattleItem()
    {
        // With no items left, no request is sent and tip 1002 is shown for 2 seconds instead.
        if (BattingData.itemNum != 0)
        {
            SingletonTemplate<FightService>.Singleton.reqBattleUesItem(BattingData.useItemId);
        }
        else
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1002, 2.0f);
        }
    }

    public void refushItemNum(ResBattleUseItemRes res)
    {
        BattingData.itemNum = res.count;
        // The shown count is capped at 5: a count of 7 displays 5, while BattingData keeps the
        // real 7.
        if (res.count >= 5)
            this.setText("txtItemNum", 5.ToString());
        else
            this.setText("txtItemNum", res.count.ToString());
        playVoice(2005);
        // Index 3 routes this cooldown to imgCdItem.
        baseWindow.startCoroutine(timeOver(3, this.itemCd));
    }

    public void initCurPopAndItemNum(long popNum)
    {
        setText("txtBoomNum", popNum.ToString());
        // Same display cap of 5 as in refushItemNum.
        if (BattingData.itemNum >= 5)
            this.setText("txtItemNum", "5");
        else
            this.setText("txtItemNum", BattingData.itemNum.ToString());
    }

    public void Hide(bool hide)
    {
        // The flag is inverted: true hides the panel.
        mInterface.gameObject.SetActive(!hide);
    }

    public void SetOptPos(Transform parent)
    {
        mInterface.transform.SetParent(parent);
        // Zeroing the anchored position after reparenting puts the panel on the new parent's
        // anchor point.
        mInterface.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
    }
}
