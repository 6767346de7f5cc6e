/*
 * Outline tab of the battle result. It finds the highest value of five per-role counts across
 * every member of every camp and flags each role that reaches a nonzero maximum. It then fills up
 * to three preview slots from the player's own camp only, with the local player first. Each slot
 * shows the role's model with a win or lose animation, an MVP marker and one cloned icon per flag.
 * For the local player it also shows the level and animates the experience bar from values kept in
 * BattingData. Slots beyond the camp size are locked.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.UI;



public class WindowJiesuanOutline : BaseUIChildWindow
{
    private WindowJiesuanOutlineItem[] items;
    private ResMapBattleInfo info;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        UIInterface ins1 = getComponent<UIInterface>("ins_Item1");
        UIInterface ins2 = getComponent<UIInterface>("ins_Item2");
        UIInterface ins3 = getComponent<UIInterface>("ins_Item3");
        // Slot order is ins_Item2, ins_Item1, ins_Item3, so the first entry, which is the local
        // player, lands in the ins_Item2 slot.
        items = new WindowJiesuanOutlineItem[3];
        items[0] = new WindowJiesuanOutlineItem(ins2);
        items[1] = new WindowJiesuanOutlineItem(ins1);
        items[2] = new WindowJiesuanOutlineItem(ins3);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        items = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
    }


    protected override void onShow()
    {
        base.onShow();
        info = mWinParam as ResMapBattleInfo;
        SetInfo();
    }

    public override void onClose()
    {
        base.onClose();
    }


    private void SetInfo()
    {
        SetBattleMake();
    }

    private void SetBattleMake()
    {
        List<long> maxKillList = new List<long>();
        List<long> rescueList = new List<long>();
        List<long> besiegeList = new List<long>();
        List<long> beSaveList = new List<long>();
        List<long> firePowerList = new List<long>();

        int killMax = 0;
        int rescueMax = 0;
        int besiegeMax = 0;
        int beSaveMax = 0;
        int firePowerMax = 0;
        List<BattleRoleInfo> allInfos = new List<BattleRoleInfo>();

        // Maxima are taken over all camps, so a flag means the role matched the best value in the
        // whole battle, not just in its own camp.
        allInfos.AddRange(info.selfCamp.members);
        foreach (BattleCampInfo camp in info.otherCamps)
        {

            allInfos.AddRange(camp.members);
        }

        // Each maximum starts at 0, so a count must be positive to raise it.
        foreach (BattleRoleInfo v in allInfos)
        {
            if (killMax < v.touchCount)
            {
                killMax = v.touchCount;
            }
            if (firePowerMax < v.busyCount)
            {
                firePowerMax = v.busyCount;
            }
            if (rescueMax < v.helpCount)
            {
                rescueMax = v.helpCount;
            }
            if (besiegeMax < v.lockCount)
            {
                besiegeMax = v.lockCount;
            }
            if (beSaveMax < v.unLockCount)
            {
                beSaveMax = v.unLockCount;
            }
        }

        foreach (BattleRoleInfo v in allInfos)
        {
            
            // Ties are all flagged: with touch counts 3, 5 and 5, both roles with 5 get maxKill. A
            // maximum of 0 flags nobody.
            if (rescueMax <= v.helpCount && rescueMax != 0)
            {
                rescueList.Add(v.roleId);
            }
            if (besiegeMax <= v.lockCount && besiegeMax != 0)
            {
                besiegeList.Add(v.roleId);
            }
            if (beSaveMax <= v.unLockCount && beSaveMax != 0)
            {

                beSaveList.Add(v.roleId);
            }
            if (killMax <= v.touchCount && killMax != 0)
            {
                maxKillList.Add(v.roleId);
            }

            if (firePowerMax <= v.busyCount && firePowerMax != 0)
            {
                firePowerList.Add(v.roleId);
            }
            
        }

        long id = SingletonTemplate<PlayerInfo>.Singleton.roleId;

        List<Hashtable> hashes = new List<Hashtable>();
        // Only the self camp gets slots. Each hash carries the role, its flags, its mvp value and
        // the battle's win state.
        foreach (BattleRoleInfo roleInfo in info.selfCamp.members)
        {

            long roleId = roleInfo.roleId;
            Hashtable hash = new Hashtable();
            hash.Add("info", roleInfo);
			if (maxKillList.Contains(roleId))
            {
                hash.Add("maxKill", true);
            }
			if (firePowerList.Contains(roleId))
			{
				hash.Add("maxFire", true);
			}
            if (rescueList.Contains(roleId))
            {
                hash.Add("help", true);
            }
            if (besiegeList.Contains(roleId))
            {
                hash.Add("lock", true);
            }

            if (beSaveList.Contains(roleId))
            {

                hash.Add("unlock", true);
            }
           
            hash.Add("mvp", roleInfo.mvp);
            hash.Add("win", info.isWin);


			// The local player's hash goes to the front; the rest keep camp order.
			if (roleId == id)
			{
				hashes.Insert(0, hash);
			}
			else
			{
				hashes.Add(hash);
			}
        }

        // There are three slots: with two camp members, slot 2 is locked, and members past the
        // third are not shown.
        for (int i = 0; i < 3; ++i)
        {
            if (hashes.Count <= i)
            {
                items[i].Lock();
            }
            else
            {
                items[i].Init(hashes[i]);
            }
        }
    }

   
}

public class WindowJiesuanOutlineItem : UIInterfaceItem
{
    private Hashtable hash;
    private BattleRoleInfo info;

    public WindowJiesuanOutlineItem(UIInterface ins) : base(ins)
    {
    }


    public override void Init(object param)
    {
        hash = param as Hashtable;

        info = hash.HashToObject<BattleRoleInfo>("info");
        

        GameObject player = getGameobject("obj_PlayerData");
        player.SetActive(true);
        setText("txt_playrName", info.name);
        GameObject mvp = getGameobject("obj_optimum");
        mvp.SetActive(hash.HashToBool("mvp"));


        SetModePreview();
        SetBattleState();
    }


    private void SetModePreview()
    {

		int animId = 0;
        int skinId = info.skinId;
        // The win or lose animation id is looked up from the skin, chosen by the battle's win
        // flag.
        if (hash.HashToBool("win"))
        {
            animId = HeroSkinTools.GetHreoSkinAnimWinId(skinId);
        }
        else
        {
            animId = HeroSkinTools.GetHreoSkinAnimLoseId(skinId);
        }

        UIModelPreview modelPreview = new UIModelPreview(mInterface);
        modelPreview.setBelongToRole(info.roleId);
        modelPreview.ShowHeroModel(info.skinId, false);
        modelPreview.PlayHeroAnim(animId);
        modelPreview.SetWingModel(info.wingId);
        modelPreview.SetPlayerHead(info.roleId,info.headId,info.headType,info.headUrl);
        modelPreview.SetDecorateModel(info.decorateId);
        modelPreview.SetPopoModel(info.bombId);
		// Only the local player gets the animated level and experience display; others get a level
		// display from their role info.
		if (info.roleId == SingletonTemplate<PlayerInfo>.Singleton.roleId)
		{
			PlaySelfLevelAnim();
		}
		else
		{
			modelPreview.SetHeroLevel(info.heroId, 0,info.level);
		}
    }
    
    private void PlaySelfLevelAnim()
    {
        int level = 1;
        int exp = 0;
        setGameobjectActive("obj_level", true);

        Hashtable lvHash = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetHeroLevelInfo(info.heroId);
        // If the hero's level lookup reports an error, level 1 with 0 exp is shown.
        if (!lvHash.HashToBool("error"))
        {
            level = lvHash.HashToInt("level");
            exp = lvHash.HashToInt("exp");
        }

        setText("txt_level", "Lv." + level);

        // A level above the one stored in BattingData plays sound 02017.
        if (BattingData.curUseHeroLevel < level)
        {
            playVoice(02017);
        }
        
        Data.Beans.t_hero_levelBean lBean = BeanFactory.getHeroLevelBean(info.heroId, level);
        Image img_exp = getComponent<Image>("img_exp");
        float eValue = 0;

        // Without a level table row, the bar is left empty.
        if (lBean == null)
        {
            img_exp.fillAmount = eValue;
        }
        else
        {
            // The bar maps exp onto the 0.33 to 1.0 range of the fill: 50 of 100 exp gives
            // 50/100*0.67+0.33 = 0.665.
            eValue = (float)BattingData.curUseHeroExp/lBean.t_level_exp * 0.67f + 0.33f;
            float targetValue;
            targetValue = (float)exp/lBean.t_level_exp * 0.67f + 0.33f;
            
            // Gained exp is animated; otherwise the bar is set straight to the target.
            if (BattingData.curUseHeroExp < exp ) 
            {
                float cur = eValue;

                // After a level rise, the duration is measured from 0 rather than from the old
                // fill.
                if (BattingData.curUseHeroLevel < level)
                {
                    cur = 0;
                }
                // The duration in seconds equals the fill distance, one full bar per second: going
                // from 0.33 to 0.665 takes 0.335 s.
                float time = (targetValue-cur)/(1.0f);

                DOTween.To(() => eValue, (x) => {
                    eValue = x;
                    img_exp.fillAmount = eValue;
                }, targetValue, time);
                playVoice(02053);
            }
            else
            {
                if (img_exp != null)
                    img_exp.fillAmount =targetValue;
            }
        }
    }

    private void SetBattleState()
    {
        Image img = getComponent<Image>("img_gloryIcon");


        if (hash.HashToBool("maxKill"))
        {
            CreateBattleState(img, "tb_ys_jisha");
        }
		if (hash.HashToBool("maxFire"))
		{
			CreateBattleState(img, "tb_ys_huoliquankai");
		}
        if (hash.HashToBool("help"))
        {
            CreateBattleState(img, "tb_ys_jiuyuan");
        }
        if (hash.HashToBool("lock"))
        {
            CreateBattleState(img, "tb_ys_weikun");
        }

        if (hash.HashToBool("unlock"))
        {
            CreateBattleState(img, "tb_ys_tuokun");
        }

        // The template icon stays hidden; only the clones made for each flag are shown, added to
        // its parent in flag order.
        img.gameObject.SetActive(false);
    }

    private void CreateBattleState(Image img,string imgName)
    {
        Image buffImg = GameObject.Instantiate(img);
        buffImg.gameObject.SetActive(true);
        SingletonTemplate<Res>.Singleton.SetImageSprite(buffImg,imgName);
        buffImg.transform.SetParent(img.transform.parent);
        buffImg.transform.localScale = Vector3.one;
        buffImg.transform.localEulerAngles = Vector3.zero;
        buffImg.transform.localPosition = Vector3.zero;
    }


    public void Lock()
    {
        GameObject obj = getGameobject("obj_lock");
        // A slot without a lock object is left as it is.
        if (obj != null)
        {
            obj.SetActive(true);
        }
    }
}
