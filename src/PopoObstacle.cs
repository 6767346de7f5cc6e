using System.Collections.Generic;

/// <summary>
/// A bomb on the map: it blocks its cell and covers an attack area of power cells in each of the
/// four directions, each arm ending at the first cell holding another obstacle (that cell included).
/// </summary>
public class PopoObstacle : ObstacleBase
{
    public int itemId { get; private set; }
    public int power { get; private set; }
    public List<MapPoint> attackArea { get; private set; }

    public PopoObstacle(int itemId, ActorType actorType, ActorCamp camp, long actorId)
        : base(itemId, actorType, camp, actorId)
    {
        this.itemId = itemId;
        attackArea = new List<MapPoint>();
    }

    public void Init(MapPoint point, int power)
    {
        this.point = point;
        this.power = power;
    }

    public void ClearArea()
    {
        attackArea.Clear();
    }

    public void DrawArea()
    {
        ClearArea();
        MapManager map = MapManager.Singleton;
        attackArea.Add(new MapPoint(point.x, point.y));
        int[] dx = { 1, -1, 0, 0 };
        int[] dy = { 0, 0, 1, -1 };
        for (int d = 0; d < 4; d++)
        {
            for (int i = 1; i <= power; i++)
            {
                int x = point.x + dx[d] * i;
                int y = point.y + dy[d] * i;
                if (!map.CheckMapPoint(x, y))
                    break;
                attackArea.Add(new MapPoint(x, y));
                ObstacleBase ob = map.GetObstacle(x, y);
                if (ob != null && ob != this)
                    break;
            }
        }
    }

    public override bool IsCanDestroy()
    {
        return true;
    }
}
