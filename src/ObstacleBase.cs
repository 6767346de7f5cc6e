using Data.Beans;

/// <summary>
/// Something standing on one map cell (a t_mapObs obstacle or a bomb). A map obstacle blocks
/// movement, cannot be removed by the client and has move type 1 (passable only with a
/// pass-through-all buff); the server says when one is destroyed.
/// </summary>
public class ObstacleBase : ActorBase
{
    public MapPoint point { get; protected set; }

    public ObstacleBase(int templateId, ActorType actorType, ActorCamp camp, long actorId = 0)
        : base(templateId, actorType, camp, actorId)
    {
        point = new MapPoint(0, 0);
    }

    public void Init(MapPoint point, t_mapObsBean bean)
    {
        this.point = point;
    }

    public void ResetPoint(int x, int y)
    {
        point = new MapPoint(x, y);
    }

    public virtual int GetMoveType()
    {
        return 1;
    }

    public virtual bool IsCanMove()
    {
        return false;
    }

    public virtual bool IsCanDestroy()
    {
        return false;
    }
}
