/*
 * Moves the caster in a straight tween from the result's start point to its first move point at
 * t_move_speed, and ends the skill when the tween finishes. Check runs once at the start and on
 * every tween update, as the hook that subclasses override.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class SkillSprint : Skill
{
	
	protected MapPoint actorCurPoint;

	protected Transform t_actor;

	protected Vector3 targetPos;

	public SkillSprint(Actor user,Data.Beans.t_skillBean bean):base(user,bean)
	{

	}

	public override void Use(Action<Skill> useEnd = null)
	{
		base.Use(null);
		t_actor = mActor.TransformExt;
		actorCurPoint = MapManager.Singleton.PositionToPoint(t_actor.position);
		StartUse();
	}

	private void StartUse()
	{
		Message.ResUseSkill res = mParam as Message.ResUseSkill;
		if(res.movePos.Count == 0)
		{
			UseEnd();
			return;
		}

		//计算方向和位移
		ActroMoveDir dir = new ActroMoveDir(res.dir.x,res.dir.z);
		Vector3 startPos = new Vector3();
		targetPos = Vector3.zero;
		int speed = mSkillBean.t_move_speed;

		MapManager.Singleton.ServerPointToPosition(res.startPos,ref startPos);
		MapManager.Singleton.ServerPointToPosition(res.movePos[0],ref targetPos);
		//如果这两个点差的比较大  就这这个位置 不然不知道怎么了
		if(Vector3.Distance(t_actor.position,startPos) > MapManager.Singleton.unit * 2)
		{
			t_actor.position = startPos;
		}

		//计算朝向
		mActor.setDirection(dir);

		if(speed == 0)
		{
			Logger.err("配置表速度为0 ID:" + skillId);
			t_actor.position = targetPos;
			UseEnd();
			return;
		}

		float dis = Vector3.Distance(t_actor.position,targetPos);
		if(dis == 0)
		{
			UseEnd();
			return;
		}

		// For example, 4 units at speed 8 takes 0.5 seconds; zero speed and zero distance end
		// early above, so this division never sees zero.
		float time = dis/speed;

		Tweener t = t_actor.DOMove(targetPos,time);
		t.OnComplete(OnComplete);
		t.OnUpdate(OnUpdate);
		Check();
	}

	private void OnComplete()
	{
		UseEnd();
	}
	private void OnUpdate()
	{
		Check();
	}

	protected virtual void Check()
	{

	}

    public override void UseEnd()
    {
        base.UseEnd();
        DestroyEffect();
    }
}
