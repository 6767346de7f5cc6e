/*
 * Works out the destination of a push sprint along the actor's facing direction, and when the
 * sprint ends it returns every actor recorded as pushed to Idle. The movement itself comes from
 * the sprint base, and Check is left empty, so nothing extra runs during the tween.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class SkillPush : SkillSprint
{

	List<Actor> allActor;
	
	List<Actor> controlActor;

	public SkillPush(Actor user,Data.Beans.t_skillBean bean):base(user,bean)
	{
		
	}

	protected override void Check()
	{
	}

	private void GetActors()
	{
		controlActor = new List<Actor>();
		allActor = new List<Actor>();
		allActor.AddRange(PlayerManager.Singleton.getAllActor());
		allActor.Remove(mActor);
	}


	public override void UseEnd()
	{
		base.UseEnd();
		//停止之前推的人
		if(controlActor != null)
		{
			foreach(Actor a in controlActor)
			{
				a.changeState(ActorState.Idle,null);
			}
		}
		allActor = null;
		controlActor = null;
	}

	private void PushPlayer(Actor actor)
	{
		actor.changeState(ActorState.Skill,null);
		int speed = mSkillBean.t_move_speed;

		float dis = Vector3.Distance(actor.TransformExt.position,targetPos);
		float time = dis/speed;

		actor.TransformExt.DOMove(targetPos,time);
	}

	protected override List<Message.Vec3> GetMovePos ()
	{
        List<Message.Vec3> ls = new List<Message.Vec3>();
        ActroMoveDir dir = mActor.GetCurDir();

		int dis = mSkillBean.max_area;

        //第一个是自己的点 所以减1
		dis--;

		MapPoint actorPoint = MapManager.Singleton.PositionToPoint(mActor.TransformExt.position);
        
        int xdir = 0;
        int zdir = 0;

		if(dir.x > 0)
		{
            xdir = 1;
		}
        else if(dir.x < 0)
		{
            xdir = -1;
        }
        
        if(dir.z > 0)
		{
            zdir = 1;
		}
        else if(dir.z < 0)
		{
            zdir = -1;
        }

        bool isDirXZ = xdir != 0 && zdir != 0;

		for(int i = 0;i < dis;i ++)
		{
            int tx = actorPoint.x + xdir;
            int tz = actorPoint.y + zdir;

            if(!MapManager.Singleton.CheckMapPoint(tx,tz))
			{
				break;
			}

            ObstacleBase ob = MapManager.Singleton.GetObstacle(tx,tz);
            // Unlike the dash, any obstacle that is not a PopoObstacle stops the push, whether or
            // not it can be destroyed; PopoObstacle cells are passed over.
            if(ob != null && !(ob is PopoObstacle))
			{
                break;
			}

            // When moving diagonally, the step is blocked only if both adjacent side cells hold
            // such obstacles, so slipping past a single corner is allowed.
            if(isDirXZ)
            {
                ob = MapManager.Singleton.GetObstacle(tx - xdir,tz);
                if(ob != null && !(ob is PopoObstacle))
				{
					ob = MapManager.Singleton.GetObstacle(tx,tz - zdir);
					if(ob != null && !(ob is PopoObstacle))
					{
						break;
					}
                }
            }

			actorPoint.x = tx;
			actorPoint.y = tz;
		}

        Message.Vec3 v = new Message.Vec3();
		// The result is the centre of the last reachable cell; for example, max_area 3 from (2,2)
		// facing +z gives (2.5, 4.5).
		v.x = actorPoint.x + 0.5f;
		v.z = actorPoint.y + 0.5f;
        ls.Add(v);

		return ls;
    }
}
