/*
 * HUD bar that follows an actor's mount point on screen and shows the name, with HP and MP as
 * horizontal fill ratios. Init wires it up: it reparents to the HUD panel, subscribes to the
 * actor's HP and MP changes, draws the current values and repositions. FixedUpdate keeps tracking
 * the mount point until OnDestroy clears the actor reference.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class battleHpBar : BaseBehaviour
{
    private Image mImgHP;
    private Image mImgMp;
    private Text mTxtName;
    private Actor mActor;
    private Transform mTrans;
    private RectTransform mRectTrans;
    public battleHpBar()
    { }
    public void Init(Actor actor)
    {
        mActor = actor;
        if (mActor == null)
        {
            Logger.err("玩家为空,血条生成失败~");
            return;
        }
        mRectTrans = getComponent<RectTransform>();

        mTrans = mActor.getMountPoint();
        // Position is set here from the mount point and again at the end of Init, after
        // reparenting has reset localPosition to zero.
        mRectTrans.anchoredPosition = WindowManager.worldToScreenPoint(mTrans.position);

        mImgHP = getComponent<Image>(0);

        mImgMp = getComponent<Image>(1);
        mTxtName = getComponent<Text>(2);
        setImgType(mImgHP);
        setImgType(mImgMp);
        setText(mTxtName, mActor.getName);

        transform.SetParent(WindowManager.Inst.getPanel(UILayer.HUD));

        transform.localScale = Vector3.one;
        transform.localPosition = Vector3.zero;


        AddListeners();

        // The HP sprite name comes from MapPlayerCampTools for this actor's id.
        setImage(mImgHP, MapPlayerCampTools.Inst.GetCampHpUIName(mActor.getActorId()));


        onChangeValueHp(mActor.getProperty(ActorPropertyType.HP));
        onChangeValueMp(mActor.getProperty(ActorPropertyType.MP));


        mRectTrans.anchoredPosition = WindowManager.worldToScreenPoint(mTrans.position);
    }

    private void setImgType(Image img)
    {
        img.type = Image.Type.Filled;
        img.fillMethod = Image.FillMethod.Horizontal;
        img.fillAmount = 1;
    }

    public void FixedUpdate()
    {
        if (mActor == null)
        {
            return;
        }
        mRectTrans.anchoredPosition = WindowManager.worldToScreenPoint(mTrans.position);
    }

    protected override void OnDestroy()
    {
        mImgHP = null;
        mImgMp = null;
        mTxtName = null;
        mActor = null;
        mTrans = null;
        mRectTrans = null;
        base.OnDestroy();
    }

    void AddListeners()
    {
        mActor.mPropertyManager.AddListeners(ActorPropertyType.HP, onChangeValueHp);
        mActor.mPropertyManager.AddListeners(ActorPropertyType.MP, onChangeValueMp);
    }

    // The listeners stay on the actor after the bar is destroyed, which leaves mActor null.
    void onChangeValueHp(long v)
    {
        if (mActor == null)
        {
            return;
        }
        long maxHp = mActor.getProperty(ActorPropertyType.MaxHP);
        // The fill is current over maximum; for example, 250 of 1000 gives 0.25.
        float per = (float)v / (float)maxHp;
        mImgHP.fillAmount = per;

        //检测如果处于假死状态 则不使隐藏
        if (!mActor.buffManager.IsExist(207))
        {
            // Unless buff 207 is on the actor, the bar hides at 0 HP and shows again on any
            // nonzero value.
            gameObject.SetActive(v != 0 ? true : false);
        }
    }
    void onChangeValueMp(long v)
    {
        if (mActor == null)
        {
            return;
        }
        long maxmp = mActor.getProperty(ActorPropertyType.MaxMP);
        float per = (float)v / (float)maxmp;
        mImgMp.fillAmount = per;
    }
}
