/*
 * Shows floating HUD tips that mark a maxed attribute above a world object. Add first creates one
 * inactive template from the "battleMaxTips" resource, then clones it into the HUD panel for each
 * tip. It wraps the clone in a TipsData, which picks the image by Type and removes itself when its
 * color tween ends. Each FixedUpdate moves every tip to its target's screen position. A tip leaves
 * the list and is destroyed when its tween completes or when the tip or its target has been
 * destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using System;

//最大属性Tips
public class BattleMaxTips : SingletonBehaviourTemp<BattleMaxTips>
{
    /// <summary>
    /// Selects which image a tip shows; each value maps to one sprite id in the TipsData
    /// constructor.
    /// </summary>
    public enum Type
    {
        MoveMax,
        PopoPowerMax,
        PopoCountMax,
    }

    /// <summary>
    /// Mirrors tipsList.Count and is updated by both Add and Remove. FixedUpdate loops up to this
    /// value and skips all work when it is 0.
    /// </summary>
    int tipsCount = 0;
    GameObject obj_tips;

    public class TipsData
    {
        public Transform target;
        public RectTransform tips;

        public TipsData(Type type, Transform target, RectTransform tips)
        {
            this.target = target;
            this.tips = tips;

            string imgId = string.Empty;
            switch (type)
            {
                case Type.MoveMax:
                    imgId = "zd_ydsd";
                    break;

                case Type.PopoCountMax:
                    imgId = "zd_ppsl";
                    break;

                case Type.PopoPowerMax:
                    imgId = "zd_ppwl";
                    break;
            }

            UIInterface inter = tips.GetComponent<UIInterface>();
            inter.setImage("img_tips", imgId);

            TweenImageColor color = tips.GetComponent<TweenImageColor>();
            // When the fade tween finishes, the tip removes itself, which also destroys its
            // object.
            color.OnComplete(delegate
            {
                SingletonBehaviourTemp<BattleMaxTips>.Singleton.Remove(this);
            });
        }

        /// <summary>
        /// A destroyed tip or target removes the tip, which shrinks tipsList during the FixedUpdate
        /// loop.
        /// </summary>
        public void Update()
        {
            if (tips == null || target == null)
            {
                SingletonBehaviourTemp<BattleMaxTips>.Singleton.Remove(this);
                return;
            }
            tips.anchoredPosition = WindowManager.worldToScreenPoint(target.position);
        }
    }

    List<TipsData> tipsList = new List<TipsData>();

    public void Add(Type type, Transform target)
    {
        // The template is created on the first Add only and kept inactive so it never shows; each
        // clone is activated in InsTips.
        if (obj_tips == null)
        {
            obj_tips = SingletonTemplate<Res>.Singleton.InstantiateModel("battleMaxTips");
            obj_tips.gameObject.SetActive(false);
        }

        TipsData data = new TipsData(type, target, InsTips());
        tipsList.Add(data);
        tipsCount = tipsList.Count;
    }

    RectTransform InsTips()
    {
        GameObject root = GameObject.Instantiate(obj_tips);
        root.SetActive(true);

        RectTransform tips = root.GetComponent<RectTransform>();
        // After parenting to the HUD panel, scale, position and rotation are reset so the clone
        // starts at the panel origin until the first Update places it.
        tips.SetParent(SingletonTemplate<WindowManager>.Singleton.getPanel(UILayer.HUD));
        tips.localScale = Vector3.one;
        tips.localPosition = Vector3.zero;
        tips.localEulerAngles = Vector3.zero;
        return tips;
    }

    public void Remove(TipsData tips)
    {
        tipsList.Remove(tips);
        tipsCount = tipsList.Count;
        // The null check lets Remove run for a tip whose object has already been destroyed, which
        // is the case Update hands it.
        if (tips.tips != null)
            SingletonTemplate<Res>.Singleton.destroy(tips.tips.gameObject, true);
    }

    private void FixedUpdate()
    {
        if (tipsCount == 0)
        {
            return;
        }
        // If an Update removes its entry, the list shifts and tipsCount drops, so the entry that
        // moves into that slot is not updated until the next FixedUpdate.
        for (int i = 0; i < tipsCount; i++)
        {
            TipsData tipsData = tipsList[i];
            tipsData.Update();
        }
    }
}
