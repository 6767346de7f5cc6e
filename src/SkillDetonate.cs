/*
 * Runs the base skill use unchanged and passes the end callback through.
 */
using UnityEngine;
using System;

public class SkillDetonate : Skill
{
	public SkillDetonate(Actor user,Data.Beans.t_skillBean bean):base(user,bean)
	{

	}

	public override void Use(Action<Skill> useEnd = null)
	{
		base.Use(useEnd);
	}
}
