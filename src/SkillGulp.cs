/*
 * Swallow skill. On use, each damage id in the ResUseSkill parameter that still names an obstacle
 * on the map is taken off the map and sent toward the user by a MoveToTarget component.
 * OnMoveComplete destroys the obstacle when it arrives. Once the loop ends, all popos are redrawn
 * together, and UseEnd runs after the bean's sing time.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Message;
/// <summary>
/// 吞噬技能
/// </summary>
public class SkillGulp:Skill
{
    /// <summary>
    /// Speed handed to MoveToTarget for every swallowed obstacle.
    /// </summary>
    private float speed = 600;
    public SkillGulp(Actor user, Data.Beans.t_skillBean bean)
        : base(user, bean)
    {
    }

    public override void Use(Action<Skill> useEnd = null)
    {
        base.Use();
        ResUseSkill res = mParam as ResUseSkill;
        List<SkillEffect> damages = res.damages;
        foreach (SkillEffect s in damages)
        {
            ObstacleBase popo = SingletonTemplate<MapManager>.Singleton.GetObstacleById(s.id);
            if (popo != null)
            {
                // Only a PopoObstacle gets ClearArea before it leaves the map.
                if (popo is PopoObstacle)
                    (popo as PopoObstacle).ClearArea();
                SingletonTemplate<MapManager>.Singleton.RemoveObstacle(popo);
                Transform popoTrans = popo.TransformExt;
			    MoveToTarget mt = popoTrans.gameObject.getOrAddComponent<MoveToTarget>();
                 mt.Init(mActor.TransformExt, speed,popo,OnMoveComplete);
            }
        }

        SingletonTemplate<MapManager>.Singleton.popoManager.RedrawAllPopo();

        // t_SingTime is divided by 1000, so 500 becomes a delay of 0.5.
        CoroutineManager.Singleton.delayedCall(mSkillBean.t_SingTime/1000f, UseEnd);

    }

    void OnMoveComplete(object obj)
    {
        ObstacleBase popo = obj as ObstacleBase;
        popo.destoryMe();
    }

    /// <summary>
    /// 吞噬技能不播放动画
    /// </summary>
    /// <returns></returns>
    protected override bool StartUseSkillState()
    {
        return false;
    }

}
