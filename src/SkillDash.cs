/*
 * Works out the dash destination for the sprint movement by stepping cell by cell from the actor
 * along its facing direction.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillDash : SkillSprint
{
	public SkillDash(Actor user,Data.Beans.t_skillBean bean):base(user,bean)
	{
        
    }

	protected override void Check()
	{

	}

	protected override List<Message.Vec3> GetMovePos()
	{
        List<Message.Vec3> ls = new List<Message.Vec3>();
        ActroMoveDir dir = mActor.GetCurDir();
        
		int dis = mSkillBean.max_area;
		// The actor's own cell counts toward max_area, so max_area 4 allows at most 3 steps, for
		// example from (5,5) facing +x to (8,5) if nothing blocks.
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
            // Only obstacles that cannot be destroyed stop the dash; destroyable ones are passed
            // through.
            if(ob != null && !ob.IsCanDestroy())
			{
                break;
			}

            // A diagonal step is refused only when both neighbouring side cells hold
            // indestructible obstacles.
            if(isDirXZ)
            {
                ob = MapManager.Singleton.GetObstacle(tx - xdir,tz);
                if(ob != null && !ob.IsCanDestroy())
				{
					ob = MapManager.Singleton.GetObstacle(tx,tz - zdir);
					if(ob != null && !ob.IsCanDestroy())
					{
						break;
					}
                }
            }

			actorPoint.x = tx;
			actorPoint.y = tz;
		}

        Message.Vec3 v = new Message.Vec3();
		// Adding 0.5 gives the centre of the final cell.
		v.x = actorPoint.x + 0.5f;
		v.z = actorPoint.y + 0.5f;
        ls.Add(v);

		return ls;
	}
}
