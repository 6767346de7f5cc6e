/*
 * Holds the map's grid model and converts between the three coordinate systems the game uses.
 * World positions run with x growing right and z growing negative down the map. Grid cells are
 * integer (x, y) indexes. Server points are fractional cell units with z pointing down. Obstacles
 * are kept in a width×height array for collision queries and, together with other actors, in an id
 * dictionary for lookup. The IsCanMove overloads decide passability near cell edges and across
 * diagonals, and MoveThroughCheck applies the buff through-type rules. Init must run before any
 * query, as it sizes the grid and creates the bomb and prop managers.
 */
using UnityEngine;
using System.Collections.Generic;
using Message;
using System;
using System.Linq.Expressions;

public class MapManager : SingletonTemplate<MapManager>
{
    /// <summary>
    /// Indexed [x, y] by grid cell. Holds at most one obstacle per cell; null means the cell is
    /// empty.
    /// </summary>
    private ObstacleBase[,] mapObs;
    /// <summary>
    /// Maps actor id to object for obstacles and for non-obstacle actors added through
    /// AddObjectToMapSearch.
    /// </summary>
    private Dictionary<long, ActorBase> mapObsSearch;

    public PopoManager popoManager { get; private set; }
    public MapPropsManager mapPropsManager { get; private set; }

    public int mapWidth { get; private set; }
    public int mapHeight { get; private set; }
    public int unit { get; private set; }

    public void Init(int width, int height, int unit)
    {
        this.mapWidth = width;
        this.mapHeight = height;
        // Re-initialising discards every previous obstacle, registered id and manager.
        this.mapObs = new ObstacleBase[width, height];

        mapObsSearch = new Dictionary<long, ActorBase>();

        this.unit = unit;
        if (this.unit == 0)
        {
            // A unit of 0 falls back to 56, so no coordinate conversion divides by zero.
            this.unit = 56;
        }

        popoManager = new PopoManager();
        mapPropsManager = new MapPropsManager();
    }

    public Vector2 GetMapPreferredSize()
    {
        return new Vector2(mapWidth * unit, mapHeight * unit);
    }

    //这个 Pivot 是UI的
    public Vector3 GetMapPivotPosition(Vector2 pivot)
    {
        Vector2 size = GetMapPreferredSize();
        float x = size.x * pivot.x;
        float z = size.y * pivot.y;
        // The pivot scales the map size, with z negated because the map extends into negative z. A
        // 10×8 map with unit 56 and pivot (0.5, 0.5) gives (280, 0, -224).
        return new Vector3(x, 0, -z);
    }

    public void AddObstacle(ObstacleBase obsObject)
    {
        MapPoint point = obsObject.point;
        // An obstacle outside the grid is silently ignored and never registered by id.
        if (!CheckMapPoint(point))
        {
            return;
        }

        //将格子上原有的障碍物删除
        if (mapObs[point.x, point.y] != null)
        {
            Logger.err("当前坐标点上有障碍物了" + point.ToString());
            mapObs[point.x, point.y].destoryMe();
            mapObs[point.x, point.y] = null;
        }

        long id = obsObject.getActorId();
        if (this.mapObsSearch.ContainsKey(id))
        {
            Logger.err("添加了重复的地图对象ID");
            return;
        }

        //添加障碍物
        mapObs[point.x, point.y] = obsObject;
        this.mapObsSearch.Add(obsObject.getActorId(), obsObject);
    }

    public void AddObjectToMapSearch(ActorBase ab)
    {
        long id = ab.getActorId();
        if (this.mapObsSearch.ContainsKey(id))
        {
            Logger.err("添加了一个存在的实体Id:" + id);
            return;
        }
        this.mapObsSearch.Add(id, ab);
    }

    public void DestroyMapObject(long id)
    {
        ActorBase ab = GetObstacleById<ActorBase>(id);
        if (ab == null)
        {
            return;
        }
        // Obstacles are cleared from both the grid and the id map; other actors only from the id
        // map. The object is destroyed in both cases.
        if (ab is ObstacleBase)
            RemoveObstacle(ab as ObstacleBase);
        else
            RemoveActorObject(ab);
        ab.destoryMe();
    }

    public bool RemoveObstacle(ObstacleBase obs)
    {
        if (obs == null)
        {
            return false;
        }

        if (!CheckMapPoint(obs.point))
        {
            return false;
        }

        // Returns false when the obstacle's cell is already empty, and then leaves its id
        // registered.
        if (mapObs[obs.point.x, obs.point.y] == null)
        {
            return false;
        }

        //删除地图上的障碍物
        mapObs[obs.point.x, obs.point.y] = null;

        //删除搜索的障碍物
        this.mapObsSearch.Remove(obs.getActorId());

        return true;
    }

    public bool RemoveActorObject(ActorBase ab)
    {
        return this.mapObsSearch.Remove(ab.getActorId());
    }

    //获取某个障碍物，如果不存在返回默认信息，否则返回到应的障碍物
    public ObstacleBase GetObstacleById(long id)
    {
        ActorBase obs;
        // TryGetValue yields null for a missing id, and the type test fails on null, so both an
        // unknown id and a non-obstacle actor return null.
        this.mapObsSearch.TryGetValue(id, out obs);

        if (obs is ObstacleBase)
        {
            return obs as ObstacleBase;
        }

        return null;
    }

    /// <summary>
    /// 获取一个地图对象
    /// </summary>
    public T GetObstacleById<T>(long id) where T : ActorBase
    {
        ActorBase obs;
        this.mapObsSearch.TryGetValue(id, out obs);

        if (obs is T)
        {
            return obs as T;
        }
        return null;
    }
    //获取某个障碍物，如果不存在返回默认信息，否则返回到应的障碍物
    public ObstacleBase GetObstacle(MapPoint point)
    {
        return GetObstacle(point.x, point.y);
    }

    //获取某个障碍物，如果不存在返回默认信息，否则返回到应的障碍物
    public ObstacleBase GetObstacle(int x, int y)
    {
        if (!CheckMapPoint(x, y))
        {
            return null;
        }

        return mapObs[x, y];
    }

    //将位置坐标转换为地图点坐标
    public MapPoint PositionToPoint(Vector3 pos)
    {
        return PositionToPoint(pos.x, pos.z);
    }
    //将位置坐标转换为地图点坐标
    public MapPoint PositionToPoint(float w_x, float w_z)
    {
        // World to cell: x divides by unit; z is divided, truncated and negated. With unit 56,
        // (100, 0, -50) gives cell (1, 0).
        int x = (int)(w_x / unit);
        int z = -(int)(w_z / unit);
        return new MapPoint(x, z);
    }

    public void SetToPoint(Vector3 pos, ref MapPoint point)
    {
        int reqX = (int)(pos.x / unit);
        int reqZ = -(int)pos.z / unit;
        point.x = reqX;
        point.y = reqZ;
    }

    //将地图格子坐标转换为世界坐标
    public Vector3 PointToPosition(MapPoint point)
    {
        return PointToPosition(point.x, point.y);
    }

    //将地图格子坐标转换为世界坐标
    public Vector3 PointToPosition(int x, int y)
    {
        // Cell to world gives the cell centre. Cell (2, 3) with unit 56 gives (140, 0, -196).
        int pos_x = x * unit + unit / 2;
        int pos_z = -y * unit - unit / 2;
        return new Vector3(pos_x, 0, pos_z);
    }

    public bool PointEqualPosition(ref MapPoint point, Vector3 position)
    {
        // Compares the cell holding the position with the given point. On a mismatch it writes the
        // new cell into the point, so callers can track cell changes.
        int p_x = (int)(position.x / unit);
        int p_z = -(int)position.z / unit;
        bool isEquals = point.Equals(p_x, p_z);

        if (!isEquals)
        {
            point.x = p_x;
            point.y = p_z;
        }

        return isEquals;
    }

    private bool CheckMapPoint(MapPoint point)
    {
        return CheckMapPoint(point.x, point.y);
    }

    public bool CheckMapPoint(int x, int y)
    {
        // A point is valid when 0 ≤ x < mapWidth and 0 ≤ y < mapHeight.
        if (x >= mapWidth || y >= mapHeight || x < 0 || y < 0)
        {
            return false;
        }
        return true;
    }

    public bool IsCanMove(Vec3 pos, int throughType = BuffThroughTypeConfig.NOT_THROUGH)
    {
        return IsCanMove(pos.x, pos.z, throughType);
    }

    //判断该点是否可以通过
    public bool IsCanMove(float px, float py, int throughType = BuffThroughTypeConfig.NOT_THROUGH)
    {
        // Takes grid coordinates directly, not world positions; a cell off the grid is not passable.
        int reqX = (int)px;
        int reqZ = (int)py;

        return MoveThroughCheck(reqX, reqZ, throughType);
    }

    //判断该点是否可以通过
    public bool IsCanMove(MapPoint dir, Vector3 pos, int throughType = BuffThroughTypeConfig.NOT_THROUGH)
    {
        // Position in fractional cells, with z negated so that y grows down the map.
        float p_x = pos.x / unit;
        float p_z = -(pos.z / unit);

        int reqX = (int)p_x;
        int reqZ = (int)p_z;

        // Moving along x stays allowed while the position is within the near three quarters of its
        // cell in that direction. With unit 56, x=100 gives 1.79; moving +x that exceeds 0.75, so
        // cell x=2 is checked. A move with a non-zero x that returns here never checks y.
        if (dir.x != 0)
        {
            float offectX = p_x - reqX;
            if (dir.x > 0 && offectX < 0.75f)
            {
                return true;
            }

            if (dir.x < 0 && offectX > 0.25f)
            {
                return true;
            }
            // Only past the edge margin is the neighbouring cell looked up; a neighbour off the
            // grid blocks.
            reqX = reqX + dir.x;
            if (reqX < 0 || reqX >= mapWidth)
            {
                return false;
            }
        }

        if (dir.y != 0)
        {
            float offectZ = p_z - reqZ;
            if (dir.y < 0 && offectZ > 0.25f)
            {
                return true;
            }

            if (dir.y > 0 && offectZ < 0.75f)
            {
                return true;
            }
            reqZ = reqZ + dir.y;
            if (reqZ < 0 || reqZ >= mapHeight)
            {
                return false;
            }
        }

        if (reqX < 0 || reqX >= mapWidth || reqZ < 0 || reqZ >= mapHeight)
        {
            return false;
        }

        ObstacleBase ob = mapObs[reqX, reqZ];
        return MoveThroughCheck(ob, throughType);
    }

    public bool IsCanMove(ActroMoveDir dir, Vector3 pos, int throughType = BuffThroughTypeConfig.NOT_THROUGH)
    {
        // Converts to fractional cells, then pushes the probe a quarter cell ahead in each moving
        // axis that lies within a quarter cell of the edge. The probe at 2.9 moving +x becomes
        // 3.15, so cell 3 is tested.
        float p_x = pos.x / unit;
        float p_z = -(pos.z / unit);

        int tmpx = (int)p_x;
        int tmpz = (int)p_z;

        float offect_x = p_x - tmpx;
        float offect_z = p_z - tmpz;

        if (offect_x < 0.25f && dir.x < 0)
        {
            p_x -= 0.25f;
            if (p_x < 0)
            {
                // Forced to -1 because casting a small negative such as -0.1 to int truncates to
                // 0, which would keep the probe in cell 0 and skip the edge check.
                p_x = -1;
            }
        }
        else if (offect_x > 0.75f && dir.x > 0)
        {
            p_x += 0.25f;
        }

        if (offect_z < 0.25f && dir.z < 0)
        {
            p_z -= 0.25f;
            if (p_z < 0)
            {
                p_z = -1;
            }
        }
        else if (offect_z > 0.75f && dir.z > 0)
        {
            p_z += 0.25f;
        }

        //如果两个方向上有障碍物，判定不可移动
        int x = (int)p_x;
        int z = (int)p_z;

        // If the probe stays in the current cell, movement is always allowed without looking at
        // obstacles.
        if (tmpx == x && tmpz == z)
        {
            return true;
        }

        if (x < 0 || x >= mapWidth || z < 0 || z >= mapHeight)
        {
            return false;
        }

        // On a diagonal step both orthogonal neighbours must be passable, so a mover cannot slip
        // between two obstacles that touch at a corner.
        if (tmpx != x && tmpz != z)
        {
            bool horizontal = MoveThroughCheck(tmpx, z, throughType);
            if (!horizontal)
            {
                return horizontal;
            }

            horizontal = MoveThroughCheck(x, tmpz, throughType);
            if (!horizontal)
            {
                return horizontal;
            }
        }

        ObstacleBase ob = mapObs[x, z];
        return MoveThroughCheck(ob, throughType);
    }

    public bool IsCanMove(ActroMoveDir dir, float p_x, float p_y, int throughType = BuffThroughTypeConfig.NOT_THROUGH)
    {
        // Same rules as the position-based overload, but p_x and p_y are already fractional cell
        // coordinates, e.g. server points.
        int tmpx = (int)p_x;
        int tmpz = (int)p_y;

        float offect_x = p_x - tmpx;
        float offect_z = p_y - tmpz;

        if (offect_x < 0.25f && dir.x < 0)
        {
            p_x -= 0.25f;
            if (p_x < 0)
            {
                p_x = -1;
            }
        }
        else if (offect_x > 0.75f && dir.x > 0)
        {
            p_x += 0.25f;
        }

        if (offect_z < 0.25f && dir.z < 0)
        {
            p_y -= 0.25f;
            if (p_y < 0)
            {
                p_y = -1;
            }
        }
        else if (offect_z > 0.75f && dir.z > 0)
        {
            p_y += 0.25f;
        }

        //如果两个方向上有障碍物，判定不可移动
        int x = (int)p_x;
        int z = (int)p_y;

        if (tmpx == x && tmpz == z)
        {
            return true;
        }

        if (x < 0 || x >= mapWidth || z < 0 || z >= mapHeight)
        {
            return false;
        }

        if (tmpx != x && tmpz != z)
        {
            bool horizontal = MoveThroughCheck(tmpx, z, throughType);
            if (!horizontal)
            {
                return horizontal;
            }

            horizontal = MoveThroughCheck(x, tmpz, throughType);
            if (!horizontal)
            {
                return horizontal;
            }
        }

        ObstacleBase ob = mapObs[x, z];
        return MoveThroughCheck(ob, throughType);
    }

    private bool MoveThroughCheck(int x, int y, int throughType)
    {
        if (x < 0 || x >= mapWidth || y < 0 || y >= mapHeight)
        {
            return false;
        }

        ObstacleBase ob = mapObs[x, y];
        return MoveThroughCheck(ob, throughType);
    }

    private bool MoveThroughCheck(ObstacleBase ob, int throughType)
    {
        // An empty cell is always passable.
        if (ob == null)
        {
            return true;
        }

        // THROUGH_ALL passes any obstacle whose GetMoveType() is not 2. THROUGH_ passes only
        // PopoObstacle cells. Every other type defers to the obstacle's own IsCanMove.
        switch (throughType)
        {
            case BuffThroughTypeConfig.THROUGH_ALL:
                return (ob.GetMoveType() != 2);
            case BuffThroughTypeConfig.THROUGH_:
                return (ob is PopoObstacle);
            default:
                return ob.IsCanMove();
        }
    }

    /// <summary>
    /// 转换坐标
    /// </summary>
    public void PositionToServerPoint(Vector3 position, ref Vec3 vec)
    {
        // World to server point: fractional cell units with z negated, e.g. (140, 0, -196) with
        // unit 56 gives (2.5, 0, 3.5).
        vec.x = position.x / unit;
        vec.y = 0;
        vec.z = -position.z / unit;
    }

    /// <summary>
    /// 转换坐标
    /// </summary>
    public Vec3 PositionToServerPoint(Vector3 position)
    {
        return new Vec3 {
            x = position.x / unit, 
            y = 0, 
            z = -position.z / unit
        };
    }

    /// <summary>
    /// 坐标转换
    /// </summary>
    public void ServerPointToPosition(Vec3 vec, ref Vector3 position)
    {
        // The inverse of PositionToServerPoint. No half-cell offset is added, so a cell centre
        // arrives as x.5.
        position.x = vec.x * unit;
        position.y = 0;
        position.z = -vec.z * unit;
    }

    /// <summary>
    /// 转换坐标
    /// </summary>
    public Vector3 ServerPointToPosition(float x, float z)
    {
        Vector3 position = Vector3.zero.MapNormalized();

        // All three components are set here, so the value produced by the MapNormalized call above
        // does not reach the result.
        position.x = x * unit;
        position.y = 0;
        position.z = -z * unit;

        return position;
    }

    /// <summary>
    /// 转换坐标
    /// </summary>
    public Vector3 ServerPointToPosition(Vec3 vec)
    {
        Vector3 position = Vector3.zero;
        ServerPointToPosition(vec, ref position);
        return position;
    }

    public void ServerPointToPosition(float x, float z, ref Vector3 position)
    {
        position.x = x * unit;
        position.y = 0;
        position.z = -z * unit;
    }

    public bool WorldPointEqualsMapPoint(Vector3 pos, MapPoint point)
    {
        // True when the world position lies in the given cell, using the same truncation as
        // PositionToPoint.
        MapPoint p1 = PositionToPoint(pos);
        return p1.Equals(point);
    }

    public override void Destroy()
    {
        // Stops the loader's coroutine and hides its root, then clears the preloaded map data, the
        // model assets and the fight audio bundles, before the base teardown runs.
        SingletonBehaviourTemp<MapLoder>.Singleton.Destroy();
        SingletonTemplate<MapPreLoading>.Singleton.ClearAll();
        SingletonTemplate<ModelAssetManager>.Singleton.ClearAllAsset();
        SingletonTemplate<ModelAssetManager>.Singleton.Destroy();
        SingletonTemplate<AudioAssetManager>.Singleton.DestroyAllFightAudioClipAb();

        base.Destroy();
        // Clears the stored singleton reference after the base teardown.
        mSingleton = null;
    }
}
public static class MapExpand
{
    /// <summary>
    /// Snaps a world position to the centre of its grid cell. With unit 56, (100, 0, -50) maps to
    /// cell (1, 0) and becomes (84, 0, -28).
    /// </summary>
    public static Vector3 MapNormalized(this Vector3 v3)
    {
        MapPoint point = SingletonTemplate<MapManager>.Singleton.PositionToPoint(v3);

        return SingletonTemplate<MapManager>.Singleton.PointToPosition(point);
    }
}
