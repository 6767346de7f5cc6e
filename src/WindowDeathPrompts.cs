/*
 * Death prompt window. On show it displays the use-item button only when item 1002 is selected
 * with a positive count. It also loads the map's relive time, converted from milliseconds to
 * seconds, and onUpdate counts that down on the tip text.
 */
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;
using Message;


public class WindowDeathPrompts : BaseUIWindow
{

    Text mTxtTip;
    Button mBtnUseItem;
    float time;
    protected override void cacheComponents()
    {
        base.cacheComponents();
        mTxtTip = getComponent<Text>(0);
        mBtnUseItem = getComponent<Button>(1);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mTxtTip = null;
        mBtnUseItem = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnUseItem, onBtnUseItemClick, true);
    }

    void onBtnUseItemClick()
    {
        if (BattingData.useItemId == 1002 && BattingData.itemNum > 0)
        {
            FightService.Inst.reqBattleUesItem(1002);
        }
    }

    protected override void onShow()
    {
        base.onShow();
        disPlay();

    }

    void disPlay()
    {
        mBtnUseItem.gameObject.SetActive(BattingData.useItemId == 1002 && BattingData.itemNum > 0);
        t_mapBean mapBean = BeanFactory.getMapBean(BattingData.mapId);
        time = mapBean.reliveTime / 1000.0f;
    }

    public override void onUpdate(float deltaTime)
    {
        base.onUpdate(deltaTime);
        // A time of exactly zero skips the update, and once it drops below zero the text stays at
        // 0. For example, a reliveTime of 3500 gives 3.5 s, shown by truncation as 3, 2, 1 and
        // then 0.
        if (time == 0) return;
        if (time < 0)
        {
            mTxtTip.text = 0.ToString();
            return;
        }
        time -= Time.deltaTime;
        mTxtTip.text = ((int)time).ToString();
    }
}
