/*
 * Registry and dispatcher for one actor's skills. Skills are created through TemplateFactory and
 * kept both by id and in registration order. UseSkill loads a skill with the server's ResUseSkill
 * and starts it, then tracks it as cutSkill until its end callback clears it; Update ticks only
 * that skill. SkillBumpTarget applies a server bump result. It finds the hit target among map
 * obstacles and then players, and moves it according to the skill type. Except for Common skills,
 * it then removes the map obstacle carrying the damage id.
 */
using System.Collections.Generic;
using System;

public class SkillManager
{
    /// <summary>
    /// An id that is mapped to null gets a new skill when it is registered again.
    /// </summary>
    private Dictionary<int, Skill> skills = new Dictionary<int, Skill>();

    /// <summary>
    /// Read by GetSkillByIndex; every RegisterSkill call appends here, including calls for an id
    /// that is already registered.
    /// </summary>
    private List<Skill> skillList = new List<Skill>();

    private Actor mActor;

    /// <summary>
    /// The skill most recently started by UseSkill; it is null before any use and after that
    /// skill's end callback.
    /// </summary>
    public Skill cutSkill;

    public SkillManager(Actor actor)
    {
        mActor = actor;
    }

    /// <summary>
    /// 注册技能
    /// </summary>
    /// <param name="skillId"></param>
    public void RegisterSkill(int skillId)
    {
        Skill skill = null;
        // An id that already holds a skill keeps that instance rather than creating another.
        if (skills.TryGetValue(skillId, out skill))
        {
            if (skill == null)
                skill = TemplateFactory.CreateSkill(skillId, mActor);
        }
        else
        {
            skill = TemplateFactory.CreateSkill(skillId, mActor);
        }

        if (skill != null)
            skills[skillId] = skill;
        else
        {
            Logger.err("技能注册失败ID:" + skillId);
        }

        skillList.Add(skill);
    }

    /// <summary>
    /// 获取技能
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public Skill GetSkill(int skillId)
    {
        Skill skill = null;
        skills.TryGetValue(skillId, out skill);
        if (skill == null)
            Logger.err("技能未注册:" + skillId);

        return skill;
    }

    public Skill GetSkillByIndex(int index)
    {
        // An index at or past Count returns null; index 2 with two skills gives null.
        if (skillList.Count <= index)
            return null;
        return skillList[index];
    }

    /// <summary>
    /// 使用技能
    /// </summary>
    /// <param name="skillId"></param>
    public void UseSkill(int skillId, Message.ResUseSkill res)
    {
        Skill skill = GetSkill(skillId);
        if (skill == null)
        {
            Logger.err("使用技能错误:" + skillId);
            return;
        }
        //填充参数
        skill.setParm(res);
        //触发使用技能
        skill.Use(UseSkillEnd);
        cutSkill = skill;
    }

    private void UseSkillEnd(Skill skill)
    {
        cutSkill = null;
    }

    public void StopSkill()
    {
        // A skill is stopped only while it is in use and marked canStop; CompelStopSkill ignores
        // canStop.
        if (cutSkill != null && cutSkill.IsUse() && cutSkill.canStop)
            cutSkill.Stop();
    }


    /// <summary>
    /// 强制停止技能
    /// </summary>
    public void CompelStopSkill(int skillId)
    {
        Skill skill = GetSkill(skillId);
        if (skill == null)
            return;
        if (skill.IsUse())
            skill.Stop();
    }


    /// <summary>
    /// 检查是否有技能在使用
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public bool IsUseSkill(int skillId)
    {
        Skill skill = null;
        // Unlike GetSkill, a missing id logs its own message here and returns false.
        if (skills.TryGetValue(skillId, out skill))
            return skill.IsUse();

        Logger.err("找不到对应的技能是否正在使用 ID:" + skillId);
        return false;
    }

    /// <summary>
    /// 检查是否有技能在使用
    /// </summary>
    /// <returns></returns>
    public bool IsUseSkill()
    {
        // Checks every registered skill, not just cutSkill.
        foreach (var s in skills)
        {
            if (s.Value.IsUse())
                return true;
        }

        return false;
    }

    public void Update()
    {
        // Nothing is ticked between skills.
        if (cutSkill == null)
        {
            return;
        }
        cutSkill.Updata();
    }

    public void SkillBumpTarget(Message.ResSkillBumpTarget res)
    {
        //找出需要的技能体
        Skill findskill = GetSkill(res.skillId);
        if (findskill == null)
            return;

        //获取目标
        ActorBase target = SingletonTemplate<MapManager>.Singleton.GetObstacleById(res.damage.id);
        // Obstacles are searched first, so the player list is consulted only when no obstacle has
        // that id.
        if (target == null)
            target = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.damage.id);

        if (target == null)
            return;

        //获取目标点
        cStcPos stcTargetPos = res.damage.targetPos;
        UnityEngine.Vector3 targetPos = UnityEngine.Vector3.zero;
        // targetPos is filled by reference from the server's point.
        SingletonTemplate<MapManager>.Singleton.ServerPointToPosition(stcTargetPos, ref targetPos);
        // A target moved by a Common skill stays on the map. Other skill types except Push move
        // nothing, and the obstacle below is removed.
        switch (findskill.skillType)
        {
            case SkillType.Common:
                FastMoveToTarget(target, targetPos);
                return;
            case SkillType.Push:
                RotateMovePlayerToTarget(target, targetPos);
                break;
        }

        //移除技能体
        ObstacleBase skillObj = SingletonTemplate<MapManager>.Singleton.GetObstacleById(res.damage.id);
        if (skillObj != null)
        {
            SingletonTemplate<MapManager>.Singleton.RemoveObstacle(skillObj);
            skillObj.destoryMe();
        }

    }

    /// <summary>
    ///  把目标刷新到指定的点(无动画)
    /// </summary>
    /// <param name="ab"></param>
    /// <param name="targetPos"></param>
    private void FastMoveToTarget(ActorBase ab, UnityEngine.Vector3 targetPos)
    {
        // Every target is moved. A PopoObstacle is also taken off the map, cleared, reset to the
        // grid point of targetPos, redrawn and added back.
        ab.TransformExt.position = targetPos;
        if (ab is PopoObstacle)
        {
            PopoObstacle popo = ab as PopoObstacle;
            SingletonTemplate<MapManager>.Singleton.RemoveObstacle(popo);
            popo.ClearArea();
            MapPoint point = SingletonTemplate<MapManager>.Singleton.PositionToPoint(targetPos);
            popo.ResetPoint(point.x, point.y);
            SingletonTemplate<MapManager>.Singleton.popoManager.RedrawPopoAttackArea(popo);
            SingletonTemplate<MapManager>.Singleton.AddObstacle(popo);
        }

    }


    private void RotateMovePlayerToTarget(ActorBase ab, UnityEngine.Vector3 targetPos)
    {
        // Only Actor targets react; any other target stays where it is, though SkillBumpTarget
        // still removes the obstacle.
        if (!(ab is Actor))
            return;
        Actor player = ab as Actor;
        // targetPos is passed to the Hurt state as its argument.
        player.changeState(ActorState.Hurt, targetPos);
    }
}
