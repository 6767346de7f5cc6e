/*
 * Knocks the targets listed in the ResUseSkill damage list to new points, looking each id up as an
 * obstacle first and then as a player, and tweening it there at param2 speed. A PopoObstacle is
 * taken off the map before it flies and re-added at its landing cell when the tween completes. An
 * actor is held in the Skill state and then returned to Idle. The skill ends after the sing time,
 * whether or not the tweens have finished.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class SkillBlowUp : Skill
{
	float speed = 0;

    public SkillBlowUp(Actor user,Data.Beans.t_skillBean bean):base(user,bean)
	{

	}

	public override void Use(Action<Skill> useEnd = null)
	{
		base.Use(null);

		// Distance per second for every tween; for example, 6 units at speed 3 gives a 2 second
		// flight.
		speed = mSkillBean.param2;

		Message.ResUseSkill res = mParam as Message.ResUseSkill;
		List<Message.SkillEffect> ls = res.damages;
		foreach(Message.SkillEffect s in ls)
		{
			BlowUpObject(s);	
		}

        float time = mSkillBean.t_SingTime / 1000.0f;

        CoroutineManager.Singleton.delayedCall(time,() => 
            {
                UseEnd();
            });
	}

	private void BlowUpObject(Message.SkillEffect s)
	{
		ActorBase ab = MapManager.Singleton.GetObstacleById(s.id);
		if(ab == null)
		{
			ab = PlayerManager.Singleton.getPlayer(s.id);
		}

		if(ab != null)
		{
			Vector3 targetPos = Vector3.zero;
			MapManager.Singleton.ServerPointToPosition(s.targetPos,ref targetPos);

			if(ab is PopoObstacle)
			{
				PopoObstacle p = ab as PopoObstacle;
				p.ClearArea();
				MapManager.Singleton.RemoveObstacle(p);
			}
		else if(ab is Actor)
			{
				(ab as Actor).changeState(ActorState.Skill,null);
			}

			Transform t = ab.TransformExt;
			float dis = Vector3.Distance(t.position,targetPos);
			float time = dis/speed;

			Tweener tween = t.DOMove(targetPos,time);
			tween.OnComplete(
				()=>
				{
					BlowUpComplete(ab,s.targetPos);
				});
		}

	}


	private void BlowUpComplete(ActorBase ab,Message.Vec3 vec3)
	{
		if(ab is PopoObstacle)
		{
			PopoObstacle p = ab as PopoObstacle;
			p.ClearArea();
			p.ResetPoint((int)vec3.x,(int)vec3.z);
			MapManager.Singleton.AddObstacle(p);
			MapManager.Singleton.popoManager.RedrawPopoAttackArea(p);
		}
		else if(ab is Actor)
		{
			(ab as Actor).changeState(ActorState.Idle,null);
		}
	}

	protected override bool StartUseSkillState()
	{
		return false;
	}

}
