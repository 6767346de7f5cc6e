/*
 * Drives a UI panel that renders a hero model into a RawImage through the PreviewManager
 * singleton, and fills level, skill, head, name and item widgets from BeanFactory lookups. The
 * constructor wires the buttons, drag rotation and a default decorate background, and registers a
 * destroy callback that removes the views. ShowHeroModel records curSkinId and curHeroId and
 * caches heroAnim, which the animation, wing and drag methods then rely on, so it must run before
 * them. Popo, decorate, wing and background layers are added or removed per PreviewManager.Type on
 * the same raw_hero. The skill and item IDs stored by the setters are what the button handlers
 * pass to the explain window.
 */
using System;
using Data.Beans;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class UIModelPreview : UIInterfaceItem
{
    private RawImage raw_hero;
    private GameObject obj_show;
    private HeroAnimation heroAnim;
    /// <summary>
    /// -1 marks that no skin is shown, so the first ShowHeroModel call is never skipped as a
    /// repeat.
    /// </summary>
    private int curSkinId = -1;
    /// <summary>
    /// Stays -1 until a hero is shown; ShowHeroModel compares against it to choose between the show
    /// and ready animations.
    /// </summary>
    private int curHeroId = -1;
    /// <summary>
    /// itemID, skillOne and skillTwo are set by SetPropsItem and SetHeroSkill and read by the
    /// button handlers; they stay 0 until those setters run.
    /// </summary>
    private int itemID;
    private int skillOne;
    private int skillTwo;
    private long roleId;
    /// <summary>
    /// Handles drags by turning horizontal drag delta into yaw. For example, a 10-pixel drag with
    /// heroRotateRota 0.8 turns the model by -8 degrees about Y. Drags do nothing until a model is
    /// shown.
    /// </summary>
    private void ClickHero(Vector2 vc2)
    {
        if (heroAnim == null)
        {
            return;
        }
        float rotaY = vc2.x * heroRotateRota;
        heroAnim.transform.localEulerAngles += new Vector3(0, -rotaY, 0);
    }
    /// <summary>
    /// Degrees of yaw per pixel of drag; the constructor replaces this value based on the screen
    /// width.
    /// </summary>
    private float heroRotateRota = 1;
    public UIModelPreview(UIInterface ins) : base(ins)
    {
        // Makes the preview views get removed when the panel's GameObject is destroyed.
        ins.gameObject.getOrAddComponent<GameObjectDestroyNotify>().AddDestryCallback(OnDestroy);
        raw_hero = getComponent<RawImage>("raw_hero");
        obj_show = getGameobject("obj_show");
        addButtonListener("btn_item", onBtnItemExp);
        addButtonListener("btn_skill1", onBtnSkillOne);
        addButtonListener("btn_skill2", onBtnSkillTwo);
        // Rotation per pixel falls as the screen widens: a width of 1280 gives 0.8, and 2560 gives
        // 0.4.
        heroRotateRota = 1280 / (float)Screen.width * 0.8f;
        // The RawImage must accept raycasts, or the drag listener on it never fires.
        raw_hero.raycastTarget = true;
        UGUIEventLestener.Get(raw_hero.gameObject).onDrag = ClickHero;
        SetDecorateBackground("zsk_bj01");
    }
    private void onBtnItemExp()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openItemExlpain(
        PublicSkillItemExplain.Item, itemID, getGameobject("btn_item"));
    }

    private void onBtnSkillOne()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openItemExlpain(                  
        PublicSkillItemExplain.Skill,skillOne, getGameobject("btn_skill1") );
    }

    private void onBtnSkillTwo()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openItemExlpain(
        PublicSkillItemExplain.Skill,skillTwo, getGameobject("btn_skill2") );
    }

    /// <summary>
    /// Returns early for the skin already shown, so a repeat call neither reloads the model nor
    /// replays an animation.
    /// </summary>
    public virtual void ShowHeroModel(int skinId, bool isPlayDefAnim = true)
    {
        if (curSkinId == skinId)
        {
            return;
        }
        raw_hero.gameObject.SetActive(true);
        string modelName = HeroSkinTools.GetHeroSkinModelName(skinId);
        GameObject hero = SingletonBehaviourTemp<PreviewManager>.Singleton.SetView(raw_hero, modelName, PreviewManager.Type.Hero);
        // With no model returned, curSkinId, curHeroId and heroAnim keep their previous values.
        if (hero == null)
        {
            return;
        }
        int heroId = HeroSkinTools.GetSkinHeroId(skinId);
        heroAnim = hero.getComponent<HeroAnimation>();
        heroAnim.roleId = roleId;
        if (isPlayDefAnim)
        {
            int readyAnimId = 0;
            // A new skin on the same hero plays that skin's show animation; a new hero, or the
            // first one shown, plays its ready animation.
            if (heroId == curHeroId && curHeroId != -1)
            {
                readyAnimId = HeroSkinTools.GetHeroSkinShowAnimId(skinId);
            }
            else
            {
                readyAnimId = HeroSkinTools.GetHeroSkinReadyAnimId(skinId);
            }
            heroAnim.Play(readyAnimId, 1, false);
        }

        if (obj_show != null) obj_show.SetActive(true);
        curSkinId = skinId;
        curHeroId = heroId;
        // Parks the model far off screen and restores its position 0.1 seconds later; the restore
        // is skipped if the model is destroyed by then.
        Vector3 temp = hero.transform.position;
        hero.transform.position = new  UnityEngine.Vector3(-100000f, -100000f, 0);
        CoroutineManager.Singleton.delayedCall(0.1f, () =>
        {
            if (hero == null)
            {
                return;
            }
            hero.transform.position = temp;
        });
    }

    public  void setBelongToRole(long id)
    {
        roleId = id;
    }
    
    public void playHreoSkinAnimWin(int skin)
    {
        int animId = HeroSkinTools.GetHreoSkinAnimWinId(skin);
        heroAnim.Play(animId, 1, false);
    }

    public void PlayHeroAnim(int animid)
    {
        heroAnim.Play(animid, 1, false);
    }

    /// <summary>
    /// Shows the hero's normal skin through ShowHeroModel, with the same skip rule for the current
    /// skin.
    /// </summary>
    public virtual void ShowHeroDefaultModel(int heroId, bool isPlayDefAnim = true)
    {
        int normalSkinId = HeroSkinTools.GetHeroNormalSkinId(heroId);
        ShowHeroModel(normalSkinId, isPlayDefAnim);
    }
    //设置英雄的等级
    public void SetHeroLevel(int heroId, int curExp, int level)
    {
        // The level panel is optional and is shown only if present.
        GameObject obj = getGameobject("obj_level");
        if (obj != null)
        {
            obj.SetActive(true);
        }
        Image img = getComponent<Image>("img_exp");
        setText("txt_level", "Lv." + level);
        t_hero_levelBean bean = BeanFactory.getHeroLevelBean(heroId, level);
        if (bean == null)
        {
            img.fillAmount = 0;
            return;
        }
        // The fill starts at 0.33, and the exp ratio fills the remaining 0.67. For example, half
        // the level's exp gives 0.335 + 0.33 = 0.665, and full exp gives 1.
        float expPer = (float)curExp / bean.t_level_exp * 0.67f;
        if (img != null)
        {
            img.fillAmount = expPer + 0.33f;//0.33为当前等级经验的起始底数
        }
    }

    public void SetHeroSkill(int heroId)
    {
        t_heroBean heroBean = BeanFactory.getHeroBean(heroId);
        if (heroBean == null)
        {
            return;
        }
        // The IDs are stored before the obj_skill check, so the skill buttons still get IDs when
        // that object is absent.
        skillOne = heroBean.t_skill1_ID;
        skillTwo = heroBean.t_skill2_ID;
        
        GameObject skillObj = getGameobject("obj_skill");
        if (!skillObj)
        {
            return;
        } 
        skillObj.SetActive(true);
        t_skillBean skill1Bean = BeanFactory.getSkillBean(heroBean.t_skill1_ID);
        if (skill1Bean != null)
        {
            setImage("img_skill1", skill1Bean.t_icon);
        }
        t_skillBean skill2Bean = BeanFactory.getSkillBean(heroBean.t_skill2_ID);
        if (skill2Bean != null)
        {
            setImage("img_skill2", skill2Bean.t_icon);
        }
    }


    /// <summary>
    /// Delegates to SetHeroHead, which sets the head from the hero bean's avatar and does nothing
    /// for an unknown hero.
    /// </summary>
    public void SetHeroDefHead(int heroId)
    {
        SetHeroHead(heroId);
    }
    public void SetHeroHead(int heroId)
    {
        t_heroBean bean = BeanFactory.getHeroBean(heroId);
        if (bean == null)
        {
            return;
        }
        SetPlayerHead(bean.t_avatar);
    }

    public void SetPlayerHead(string name)
    {
        setImage("img_head", name);
    }

    /// <summary>
    /// Lets Res set the head from role, head ID, URL and type instead of a sprite name; setHead
    /// takes the URL before the type, which differs from this method's parameter order.
    /// </summary>
    public void SetPlayerHead(long roleId, int headId, int headType, string headUrl)
    {
        Image head = this.getComponent<Image>("img_head");
        SingletonTemplate<Res>.Singleton.setHead(head, roleId, headId, headUrl, headType);
    }

    /// <summary>
    /// Resolves the name through the hero's normal skin, the same skin that ShowHeroDefaultModel
    /// displays.
    /// </summary>
    public void SetHeroDefName(int heroId)
    {
        int normalSkinId = HeroSkinTools.GetHeroNormalSkinId(heroId);
        SetHeroName(normalSkinId);
    }
    public void SetHeroName(int skinId)
    {
        t_skinBean s_skinBean = BeanFactory.getSkinBean(skinId);
        if (s_skinBean == null)
        {
            return;
        }
        SetPlayerName(s_skinBean.t_name);
    }

    public void  SetPlayerName(string playerName)
    {
        setText("txt_heroName", playerName);
    }


    public void SetPropsItem(int itemId)
    {
        // ID 0 hides the item icon and leaves the previous itemID unchanged.
        getGameobject("img_item").SetActive(itemId != 0);
        if (itemId== 0)
        {
            return;
        }
        itemID = itemId;
        t_itemBean bean = BeanFactory.getItemBean(itemId);
        if (bean == null) return;
        setImage("img_item", bean.t_icon);
    }
    public void SetPopoModel(int popoId)
    {
        if (popoId == 0)
        {
            return;
        }
        t_bombBean s_bombBean =  BeanFactory.getBombBean(popoId);
        if (s_bombBean == null)
        {
            return;
        }
        bool hasPreview = false;
        int resId = s_bombBean.resId;
        // A nonzero previewResId replaces resId and is passed to SetView flagged as a preview.
        if (s_bombBean.previewResId!=0)
        {
            resId = s_bombBean.previewResId;
            hasPreview = true;
        }
        t_resourcesBean resBean = BeanFactory.getResourcesBean(resId);
        if (resBean == null)
        {
            return;
        }

        // Reactivates raw_hero in case no hero model was shown first.
        if (!raw_hero.gameObject.activeSelf)
        {
            raw_hero.gameObject.SetActive(true);
        }
        SingletonBehaviourTemp<PreviewManager>.Singleton.SetView(raw_hero, resBean.t_name, PreviewManager.Type.Popo, hasPreview);
    }
    public void SetDecorateModel(int decorateId)
    {
        // Both ID 0 and an unknown ID remove the decorate layer and restore the default background
        // that the constructor sets.
        if (decorateId == 0)
        {
            SingletonBehaviourTemp<PreviewManager>.Singleton.RemoveView(raw_hero, PreviewManager.Type.Decorate);
            SetDecorateBackground("zsk_bj01");
            return;
        }
        t_decorateBean bean = BeanFactory.getDecorateBean(decorateId);
        if (bean == null)
        {
            SingletonBehaviourTemp<PreviewManager>.Singleton.RemoveView(raw_hero, PreviewManager.Type.Decorate);
            SetDecorateBackground("zsk_bj01");
            return;
        }
        SetDecorateBackground(bean.t_model_bg);
        SingletonBehaviourTemp<PreviewManager>.Singleton.SetView(raw_hero, bean.t_model, PreviewManager.Type.Decorate);
    }
    public void SetWingModel(int wingId)
    {
        // Both ID 0 and an unknown ID remove only the wing layer and leave the hero animation
        // alone.
        if (wingId == 0)
        {
            SingletonBehaviourTemp<PreviewManager>.Singleton.RemoveView(raw_hero, PreviewManager.Type.Wing);
            return;
        }
        t_wingBean bean = BeanFactory.getWingBean(wingId);
        if (bean == null)
        {
            SingletonBehaviourTemp<PreviewManager>.Singleton.RemoveView(raw_hero, PreviewManager.Type.Wing);
            return;
        }
        SingletonBehaviourTemp<PreviewManager>.Singleton.SetView(raw_hero, bean.t_model, PreviewManager.Type.Wing);
        
        t_skinBean skinBean = BeanFactory.getSkinBean(curSkinId);
        
        // The wing animation ID is the skin's base animation ID plus 62; for example, base 100
        // gives 162. It plays only while the hero is on its base animation or on none (0), and is
        // not restarted if it is already running.
        int animId = skinBean.t_animId + 62;
        if (heroAnim.currentAnimId == skinBean.t_animId || heroAnim.currentAnimId == 0)
        {
            if (heroAnim.currentAnimId != animId)
            { 
                heroAnim.Play(animId, 1, false);
            }
        }
    }

    public void playWingShowAnm()
    {
        // Plays the same base-plus-62 wing animation as SetWingModel, but without the idle check.
        t_skinBean skinBean = BeanFactory.getSkinBean(curSkinId);
        
        int animId = skinBean.t_animId + 62;
        heroAnim.Play(animId, 1, false);
    }
    
    
    private void SetDecorateBackground(string bgName)
    {
        SingletonBehaviourTemp<PreviewManager>.Singleton.SetView(raw_hero, bgName, PreviewManager.Type.DecorateBg);
    }


    public void ShowHeroBaseInfo( int heroId)
    {
    }
    
 
    public void RemovePreview()
    {
        // Removes every view on raw_hero and forgets the skin shown, so showing it again rebuilds
        // it. obj_show is used without a null check here, unlike in ShowHeroModel.
        SingletonBehaviourTemp<PreviewManager>.Singleton.RemoveView(raw_hero);
        obj_show.SetActive(false);
        curSkinId = -1;
    }

    /// <summary>
    /// Destroy callback registered in the constructor; it removes every view on raw_hero.
    /// </summary>
    private void OnDestroy()
    {
        SingletonBehaviourTemp<PreviewManager>.Singleton.RemoveView(raw_hero);
    }
    
    /// <summary>
    /// Returns false when raw_hero has no model view. Otherwise the popo model's material decides
    /// the result: a popo model with no SkinnedMeshRenderer returns false. Only a missing popo
    /// model, or a null popo material, hands the decision to the hero model, and a missing hero
    /// model returns true.
    /// </summary>
    public bool CheckMaterialIsNull()
    {
        ModePreview modePreview = SingletonBehaviourTemp<PreviewManager>.Singleton.GetModelView(raw_hero);
        if (modePreview == null)
        {
            return false;
        }
        SkinnedMeshRenderer skinMesh = null;
        bool hasNullObj = false;
        GameObject popoModel = modePreview.GetModel(PreviewManager.Type.Popo);
        if (popoModel != null)
        {
            skinMesh = popoModel.GetComponentInChildren<SkinnedMeshRenderer>();
            if (skinMesh != null)
            {
                hasNullObj = skinMesh.material == null;
            }
        }
        else
        {
            hasNullObj = true;
        }

        if (hasNullObj)
        {
            GameObject heroModel = modePreview.GetModel(PreviewManager.Type.Hero);
            if (heroModel != null)
            {
                skinMesh = heroModel.GetComponentInChildren<SkinnedMeshRenderer>();
                hasNullObj = skinMesh.material == null;
            }
            else
            {
                hasNullObj = true;
            }
        }

        return hasNullObj;
    }
}
