/*
 * Use is empty and skips the base Use, so casting this skill has no effect here.
 */
using UnityEngine;
using System;

public class SkillThrow : Skill
{
	public SkillThrow(Actor user,Data.Beans.t_skillBean bean):base(user,bean)
	{

	}

	public override void Use(Action<Skill> useEnd = null)
	{

	}
}
