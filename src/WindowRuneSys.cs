/*
 * Rune page editor for a hero. Choosing a hero in the hero list loads the slot items and page info
 * for that hero. Choosing a slot either leads to unlocking it or opens the rune list, and an
 * occupied slot also opens the change panel. BottomBtnState rewires the two bottom buttons for
 * three modes: default (get rune, unload all), confirming a swap (cancel, confirm) and an occupied
 * slot (cancel, unload). Events 300001, 300004 and 300005 refresh the bag list, the filled slots
 * and page, and unlocked slots. After runes are placed, SetNextRuneUnit moves the selection on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;

public class WindowRuneSys : BaseUIWindow
{
    UIRuneUnitItems unitItems;      //符文位置
    UIRuneHeroList heroList;        //选择英雄切页
    UIRunePageInfo pageInfo;                 //右侧符文页信息
    UISelectRuneList selectRuneList;         //选择符文列表
    UIRuneChange runeChange;        //换符文

    Hashtable winParam;

    public WindowRuneSys() : base() { }

    protected override void cacheComponents()
    {
        base.cacheComponents();

        // The rune bag is initialised before any panel is built.
        SingletonTemplate<RuneSystem>.Singleton.InitRuneBag();

        heroList = new UIRuneHeroList(getComponent<UIInterface>("ins_BottomContent"), this);
        heroList.AddEvent(OnSelectHeroCallback);

        unitItems = new UIRuneUnitItems(getComponent<UIInterface>("ins_RuneUnitItems"));
        unitItems.AddEvent(SelectRuntItem);

        pageInfo = new UIRunePageInfo(getComponent<UIInterface>("ins_RightInfo"), this);
        selectRuneList = new UISelectRuneList(getComponent<UIInterface>("ins_selectRuneList"), this);
        selectRuneList.AddEvent(OnSelectRuneReturn, OnSelectRune);

        runeChange = new UIRuneChange(getComponent<UIInterface>("ins_RuneChange"));
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        heroList = null;
        unitItems = null;
        pageInfo = null;
        selectRuneList = null;
        runeChange = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        // Every time listeners are added, the bottom buttons are reset to mode 0.
        BottomBtnState(0);
        SingletonTemplate<GED>.Singleton.ED.addListener(300001, UpdateBagItem);
        SingletonTemplate<GED>.Singleton.ED.addListener(300004, UpdateRuneToPage);
        SingletonTemplate<GED>.Singleton.ED.addListener(300005, UnlockRuneUnit);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(300001, UpdateBagItem);
        SingletonTemplate<GED>.Singleton.ED.removeListener(300004, UpdateRuneToPage);
        SingletonTemplate<GED>.Singleton.ED.removeListener(300005, UnlockRuneUnit);
    }

    protected override void onShow()
    {
        base.onShow();
        openPlayerPropertyWindow(new MoneyType[] { MoneyType.rune, MoneyType.diamond, MoneyType.rmb });
        int heroId = 0;
        winParam = mWinParam as Hashtable;
        if (winParam != null)
        {
            // The hero id comes from the "heroId" key of the window parameter, or 0 without a
            // Hashtable parameter, and is passed to the hero list.
            heroId = winParam.HashToInt("heroId");
        }
        heroList.Init(heroId);
    }

    void OnSelectHeroCallback(int heroId)
    {
        unitItems.Show();
        unitItems.Init(heroId);
        pageInfo.Init(heroId);
        pageInfo.Show();
        selectRuneList.Hide();
        runeChange.Hide();
    }

    void SelectRuntItem(RuneUnit unit)
    {
        // A locked slot never opens the rune list. If neither gold nor level unlock is shown, a
        // tip with the unlock level appears. Otherwise the unit that GetLockUnit returns for this
        // slot's type, not necessarily the clicked one, goes to the unlock prompt.
        if (!unit.isUnlock)
        {
            //未解锁
            if (!unit.showGoldUnlock && !unit.showLevelUnlock)
            {
                SingletonTemplate<PublicWindowManager>.Singleton.openUpTipWindow(string.Format(BeanFactory.getLanguageContent(1178), unit.bean.unLockLevel));
            }
            else
            {
                var cur = unitItems.page.GetLockUnit(unit.bean.type);
                UnlockRuneUnit(cur);
            }
            return;
        }

        pageInfo.Hide();
        selectRuneList.Show();
        selectRuneList.Init(unit);

        //已有符文
        if (unit.runeBean != null)
        {
            BottomBtnState(2);
            unitItems.Hide();
            runeChange.Show();
            selectRuneList.SetReturnBtnActive(false);
            string unitBg = unitItems.GetUnitActiveBg(unit.bean.id);
            runeChange.SetInfo(unit, unitBg);
        }
    }

    /// <summary>
    /// Called by the rune list with the chosen rune id. A filled slot goes to mode 1 so the swap
    /// can be confirmed, while an empty slot sends the insert request at once.
    /// </summary>
    void OnSelectRune(int id, RuneUnit unit)
    {
        if (unit.runeBean != null)
        {
            BottomBtnState(1);
            unitItems.Hide();
            runeChange.Show();
            string unitBg = unitItems.GetUnitActiveBg(unit.bean.id);
            runeChange.SetInfo(unit, id, unitBg);
        }
        else
        {
            SingletonTemplate<RuneService>.Singleton.reqInsertSune(pageInfo.page.heroId, unit.bean.id, id);
        }
    }

    /// <summary>
    /// Leaves the rune list and clears the slot selection.
    /// </summary>
    void OnSelectRuneReturn()
    {
        selectRuneList.Hide();
        pageInfo.Show();
        unitItems.SelectItem(null);
    }

    void UnlockRuneUnit(RuneUnit unit)
    {
        // On confirm, the prompt shows the slot's unlock cost with the money name and sends the
        // unlock request for the page's hero.
        if (unit == null)
        {
            return;
        }
        string content = string.Format(BeanFactory.getLanguageContent(1179), unit.bean.money,
            SingletonTemplate<PlayerInfo>.Singleton.getMoneyStringNameByType((MoneyType)unit.bean.moneyType));
        SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow(content, () =>
        {
            SingletonTemplate<RuneService>.Singleton.reqUnLockRune(pageInfo.page.heroId, unit.bean.id);
        }, null, "确定", "取消", "提示");
    }

    /// <summary>
    /// Modes 0, 1 and 2 set both button texts and both handlers; any other value changes nothing.
    /// </summary>
    void BottomBtnState(int mode)
    {
        if (mode == 0)
        {
            setText("txt_rightBtn", BeanFactory.getLanguageContent(1180));
            setText("txt_leftBtn", BeanFactory.getLanguageContent(1181));

            addButtonListener("btn_right", OnClickGetRune);
            addButtonListener("btn_left", OnClickUnloadAll);
        }
        else if (mode == 1)
        {
            setText("txt_leftBtn", BeanFactory.getLanguageContent(1182));
            setText("txt_rightBtn", BeanFactory.getLanguageContent(1183));

            addButtonListener("btn_left", OnClickCancelChangeRune);
            addButtonListener("btn_right", OnClickSureChangeRune);
        }
        else if (mode == 2)
        {
            setText("txt_leftBtn", BeanFactory.getLanguageContent(1182));
            setText("txt_rightBtn", BeanFactory.getLanguageContent(1184));

            addButtonListener("btn_left", OnClickCancelChangeRune);
            addButtonListener("btn_right", OnClickUnloadRune);
        }
    }

    /// <summary>
    /// Does nothing when no rune is loaded on the page; otherwise it asks to remove all of them in
    /// one request.
    /// </summary>
    void OnClickUnloadAll()
    {
        var page = unitItems.page;
        var loadRunes = page.GetAllLoadRune();
        if (loadRunes.Count == 0)
        {
            return;
        }
        SingletonTemplate<RuneService>.Singleton.reqCancellSune(page.heroId, loadRunes);
    }

    /// <summary>
    /// Loads UIScene with a "ui" entry naming the rune bag window.
    /// </summary>
    void OnClickGetRune()
    {
        Hashtable h = new Hashtable();
        h.Add("ui", WinNames.WindowRuneBag);
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, h);
    }

    void OnClickSureChangeRune()
    {
        unitItems.Show();
        runeChange.Hide();
        BottomBtnState(0);

        // The panels go back to mode 0 first; if the chosen rune is the one already in the slot,
        // no request is sent.
        if (runeChange.unit.runeBean.t_id == runeChange.newRuneId)
        {
            return;
        }

        SingletonTemplate<RuneService>.Singleton.reqInsertSune(pageInfo.page.heroId,
            runeChange.unit.bean.id, runeChange.newRuneId);
    }

    void OnClickCancelChangeRune()
    {
        unitItems.Show();
        runeChange.Hide();
        BottomBtnState(0);
        selectRuneList.SetReturnBtnActive(true);
    }

    void OnClickUnloadRune()
    {
        // The unload request carries a list holding only this slot's id.
        var runes = new List<int>();
        runes.Add(runeChange.unit.bean.id);
        SingletonTemplate<RuneService>.Singleton.reqCancellSune(pageInfo.page.heroId, runes);
        unitItems.Show();
        runeChange.Hide();
        BottomBtnState(0);
    }

    void UpdateBagItem(BaseEvent e)
    {
        var items = e.Data as List<RuneBagItem>;
        selectRuneList.UpdateBag(items);
    }

    /// <summary>
    /// Event 300004 carries a Hashtable with "page" and "units". Each unit is refreshed in the
    /// slots, and the page info is rebuilt only when it shows that same page. The selection then
    /// moves to the next empty slot.
    /// </summary>
    void UpdateRuneToPage(BaseEvent e)
    {
        var h = e.Data as Hashtable;
        var page = h.HashToObject<RunePage>("page");
        var units = h.HashToObject<List<RuneUnit>>("units");
        foreach (var unit in units)
        {
            unitItems.UpdateRuneToUnit(page, unit);
        }
        if (page.Equals(pageInfo.page))
        {
            pageInfo.Init(page.heroId);
        }
        SetNextRuneUnit(page);
    }

    /// <summary>
    /// Stops when no slot is selected or the page has no loaded runes.
    /// </summary>
    void SetNextRuneUnit(RunePage page)
    {
        var list = unitItems.runeItemList;
        var curSelectUnit = unitItems.curSelectUnit;
        if (curSelectUnit == null)
        {
            return;
        }
        var loads = page.GetAllLoadRune();
        if (loads.Count == 0)
        {
            return;
        }
        var cur = list.IndexOf(curSelectUnit);
        // The search start depends on the selected index: slot 0 starts at 1, and any other slot
        // starts at the first index of its block of five. For example, index 7 gives 5 and index 3
        // gives 0.
        if (cur != 0)
        {
            int block = (cur / 5);
            cur = block * 5;
        }
        else
        {
            cur = cur + 1;
        }
        // The loop checks at most list.Count slots, wrapping to 0 past the end. It selects the
        // first unlocked slot without a rune and loads the rune list for it.
        for (int i = 0; i < list.Count; i++)
        {
            if (cur >= list.Count)
            {
                cur = 0;
            }
            var item = list[cur];
            if (!item.unit.HasRune && item.unit.isUnlock)
            {
                unitItems.SelectItem(item);
                selectRuneList.Init(item.unit);
                return;
            }
            else
            {
                cur = cur + 1;
            }
        }
        // When every slot is full or locked, the selection is cleared and the page info comes
        // back.
        unitItems.SelectItem(null);
        pageInfo.Show();
        selectRuneList.Hide();
    }

    /// <summary>
    /// Event 300005 passes the page and unit from its Hashtable to the slot items.
    /// </summary>
    void UnlockRuneUnit(BaseEvent e)
    {
        var h = e.Data as Hashtable;
        unitItems.UnlockRuneUnit(h.HashToObject<RunePage>("page"),
        h.HashToObject<RuneUnit>("unit"));
    }
}
