/*
 * Shows one row per player while a battle map loads, with the local player's camp on the self side
 * and every other camp on the other side. SetInfo clones a row template for each MapRole and keeps
 * each WindowBattleLoadingItem keyed by roleId. The ResLoadMapState updates bound in addListeners
 * set each row's target percent. Each row runs a coroutine that moves its displayed percent toward
 * that target, and clearComponents stops those coroutines when the components are released.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;
using Message;

public class WindowBattleLoading : BaseUIWindow
{
    Dictionary<long, WindowBattleLoadingItem> items;
    UIInterface ins_selfPlayerItem;
    UIInterface ins_otherPlayerItem;
    
    public WindowBattleLoading()
    {

    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        ins_selfPlayerItem = getComponent<UIInterface>("ins_selfPlayerItem");
        ins_otherPlayerItem = getComponent<UIInterface>("ins_otherPlayerItem");
        items = new Dictionary<long, WindowBattleLoadingItem>();
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        ins_selfPlayerItem = null;
        ins_otherPlayerItem = null;

        // Each row's Close stops its coroutine; items is never null here because cacheComponents
        // creates it.
        foreach (KeyValuePair<long, WindowBattleLoadingItem> item in items)
        {
            item.Value.Close();
        }
        items = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        bindProperty<ResLoadMapState>(MapService.Singleton.obs_resLoadMapState, resLoadMapState);
    }

    protected override void onShow()
    {
        base.onShow();
        SetInfo();

    }

    public override void onClose()
    {
        base.onClose();
    }

    void SetInfo()
    {
        setText("txt_mapName", MapLoder.Singleton.mapName);
        setText("txt_type", BattingData.MacthBean.name);

        List<MapRole> roles = MapLoder.Singleton.MapRoles;
        // camp stays 0 if the local roleId is not among the roles, and players in camp 0 then fill
        // the self side.
        int camp = 0;

        long roleId = PlayerInfo.Singleton.roleId;
        //创建本阵营的玩家
        foreach (var item in roles)
        {
            // The local player's row is created first so it leads its column, and the second loop
            // skips it by roleId.
            if (item.roleId == roleId)
            {
                camp = item.camp;
                CreateItem(item,ins_selfPlayerItem);
                break;
            }
        }

        //创建其他玩家
        foreach (var item in roles)
        { 
            // Players in the local player's camp use the self template, and every other camp uses
            // the other template.
            if (camp == item.camp)
            {
                if (item.roleId != roleId)
                {
                    CreateItem(item, ins_selfPlayerItem);
                }
            }
            else
            {
                CreateItem(item, ins_otherPlayerItem);
            }
        }
    }

    void CreateItem(MapRole role, UIInterface ins)
    {
        // The clone takes the template's parent and a reset transform and is then shown, while the
        // template itself is left untouched.
        UIInterface item = UnityEngine.Object.Instantiate(ins);
        item.transform.SetParent(ins.transform.parent);
        item.transform.localPosition = Vector3.zero;
        item.transform.localEulerAngles = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        WindowBattleLoadingItem row = new WindowBattleLoadingItem(item);
        row.Init(role);
        // Rows are keyed by roleId, and Dictionary.Add throws if two roles share one.
        items.Add(role.roleId,row);
    }


    void resLoadMapState(ResLoadMapState res)
    {
        WindowBattleLoadingItem item = null;
        // Progress for a roleId without a row is ignored.
        items.TryGetValue(res.roleID,out item);
        if (item == null)
            return;
        item.SetProgress(res.amount);

    }

}



/// <summary>
/// One loading row: Init fills the name, level and hero head and starts the SetValue coroutine.
/// SetProgress only moves the target that the coroutine chases, and Close stops the coroutine.
/// </summary>
public class WindowBattleLoadingItem : UIInterfaceItem
{
    int target;
    Text txt_progress;
    long corId;


    public WindowBattleLoadingItem(UIInterface ins) : base(ins)
    {
        txt_progress = getComponent<Text>("txt_progress");
    }

    public override void Init(object param)
    {
        base.Init(param);
        var role = param as MapRole;

        this.setText("txt_playerName", role.name);
        txt_progress.text = "0%";
        // The coroutine id is kept so Close can stop it.
        corId = CoroutineManager.Singleton.startCoroutine(SetValue());
        this.setText("txt_level", "LV." + role.level);

        var hero = BeanFactory.getHeroBean(role.heroId);
        // Without a hero bean the head image is left unchanged, but the progress coroutine is
        // already running.
        if (hero == null) return;
        this.setImage("img_head", hero.t_avatar);
    }



    public void SetProgress(int p)
    {
        target = p;
    }

    IEnumerator SetValue()
    {
        UGUISilder com_progress = getComponent<UGUISilder>("com_progress");
        int shown = 0;
        while(true)
        {
            // Advances at most one step per frame, so the text catches up gradually; once it
            // reaches 100 or more it shows 100% and the coroutine ends.
            if (target > shown)
            {
                // Moves in steps of 2, so it can run up to one step past target, e.g. target 45
                // shows 46%.
                shown += 2;
                if (shown >= 100)
                {
                    txt_progress.text = "100%";
                    com_progress.Value = 1;
                    yield break;
                }
                else
                {
                    txt_progress.text = shown + "%";
                    com_progress.Value = shown / 100f;
                    yield return null;
                }
            }
            else
            {
                // While caught up it idles frame by frame until SetProgress raises target.
                yield return null;
            }           
        }

    }



    public void Close()
    {
        CoroutineManager.Singleton.stopCoroutine(corId);
        txt_progress = null;
    }

}
