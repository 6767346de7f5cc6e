/*
 * Removes each obstacle named in the skill result's damage list from the map and destroys it,
 * clearing a PopoObstacle's area after removal; ids with no matching obstacle are skipped.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SkillSilence : Skill
{
	public SkillSilence(Actor user,Data.Beans.t_skillBean bean):base(user,bean)
	{

	}

	public override void Use(Action<Skill> useEnd = null)
	{
		base.Use(null);
		Message.ResUseSkill rs = mParam as Message.ResUseSkill;
		List<Message.SkillEffect> ls = rs.damages;
		foreach(Message.SkillEffect s in ls)
		{
            ObstacleBase ob = MapManager.Singleton.GetObstacleById(s.id);
            if(ob == null)
			{
				continue;
			}

            MapManager.Singleton.RemoveObstacle(ob);
            if(ob is PopoObstacle)
			{
                (ob as PopoObstacle).ClearArea();
			}
            ob.destoryMe();
		}
	}
}
