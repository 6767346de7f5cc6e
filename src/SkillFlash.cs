/*
 * Teleports the actor through a list of cells, one hop every param2 milliseconds, and can also
 * pick those cells at random around the actor. Init reads the cells from the skill result, then
 * StartUse reschedules itself. In each round it shows a hit effect on the next cell, MoveTo jumps
 * there 0.3 seconds later and removes that cell, and the skill ends once the list is empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SkillFlash : Skill
{
	private List<MapPoint> points;

	private float timer = 0;

	private int count = 0;

	public SkillFlash(Actor user,Data.Beans.t_skillBean bean):base(user,bean)
	{

	}

	public override void Use(Action<Skill> useEnd = null)
	{
		base.Use(null);
		Init();
	}

	private void Init()
	{
		Message.ResUseSkill rs = mParam as Message.ResUseSkill;
		ResetPosition(rs.startPos,rs.dir);

		//此技能时间为第二个参数
		timer = mSkillBean.param2 / 1000.0f;

		points = new List<MapPoint>();

		List<Message.Vec3> ls = rs.movePos;
		foreach(Message.Vec3 r in ls)
		{
			MapPoint mapPoint = new MapPoint((int)r.x,(int)r.z);
			points.Add(mapPoint);
		}

		StartUse();
	}

	private void StartUse()
	{
		if(points.Count == 0)
		{
			UseEnd();
			return;
		}

		// The action and effect are replayed only from the second hop onward.
		if(count != 0)
		{
			playAction();
			playEffect();
		}

		playeGethitEffect(MapManager.Singleton.PointToPosition(points[0]));
		count ++;
		CoroutineManager.Singleton.delayedCall(0.3f,MoveTo);
		// The interval must exceed 0.3s so that MoveTo has consumed the head cell first; with
		// param2 1000 and three cells, the jumps land at 0.3, 1.3 and 2.3 seconds and UseEnd runs
		// at 3 seconds.
		CoroutineManager.Singleton.delayedCall(timer,StartUse);
	}

	private void MoveTo()
	{
		Vector3 pos = MapManager.Singleton.PointToPosition(points[0]);
		points.RemoveAt(0);
		mActor.TransformExt.position = pos;

		mActor.PlayIdelAnim();
	}

	public override void UseEnd()
	{
		base.UseEnd();
		points = null;
		timer = 0;
		count = 0;
	}

	protected override List<Message.Vec3> GetMovePos ()
	{
		int randomCount = mSkillBean.param1;
		int r = 3;
		points = new List<MapPoint>();

		List<MapPoint> curPoints = new List<MapPoint>();
		MapPoint centerPoint = MapManager.Singleton.PositionToPoint(mActor.TransformExt.position);
		MapPoint p = new MapPoint(centerPoint.x,centerPoint.y);
		p.x -= (r - 1);
		p.y -= (r - 1);
		// With r at 3 this is a 5 by 5 square, offsets -2 to +2 around the actor's cell.
		int rang = r * 2 - 1;
		for(int w = 0;w < rang;w ++)
		{
			for(int h = 0;h < rang;h ++)
			{
				int x = p.x + w;
				int y = p.y + h;

				if(!MapManager.Singleton.CheckMapPoint(x,y))
				{
					continue;
				}

				ObstacleBase ob = MapManager.Singleton.GetObstacle(x,y);
				// Empty cells and cells holding a PopoObstacle are candidates.
				if(ob != null && !(ob is PopoObstacle))
				{
					continue;
				}
				curPoints.Add(new MapPoint(x,y));
			}	
		}

		for(int i = 0;i < randomCount;i ++)
		{
			// Cells are drawn without repetition; once the candidates run out, the actor's own
			// cell fills the remaining picks.
			if(curPoints.Count == 0)
			{
				points.Add(centerPoint);
			}
			else
			{
				int index = UnityEngine.Random.Range(0,curPoints.Count);
				points.Add(curPoints[index]);
				curPoints.RemoveAt(index);
			}
		}

		List<Message.Vec3> vs = new List<Message.Vec3>();
		foreach(MapPoint po in points)
		{
			Message.Vec3 ve = new Message.Vec3();
			ve.x = po.x + 0.5f;
			ve.z = po.y + 0.5f;
			vs.Add(ve);
		}

		return vs;
	}
}
