/*
 * Runs only the base skill use, drops the end callback, and returns false from StartUseSkillState.
 */
using UnityEngine;
using System;

public class SkillCommon : Skill
{
	public SkillCommon(Actor user,Data.Beans.t_skillBean bean):base(user,bean)
	{

	}

	public override void Use(Action<Skill> useEnd = null)
	{
		base.Use(null);
	}

	protected override bool StartUseSkillState()
	{
		return false;
	}
    
}
