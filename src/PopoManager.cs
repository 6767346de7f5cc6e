using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

/// <summary>
/// The bombs of the current map: creates them (ResCreatePop, map info), explodes them
/// (ResBombDame) and keeps their attack areas up to date.
/// </summary>
public class PopoManager
{
    private List<PopoObstacle> mPopos = new List<PopoObstacle>();

    public PopoObstacle CreatePopo(Vector3 pos, long id, int itemId, int power, int resId)
    {
        MapManager map = MapManager.Singleton;
        t_bombBean bean = null;
        GameObject obj = MapLoder.Singleton.LoaderPopoObject(itemId, pos, ref bean, resId);
        PopoObstacle popo = new PopoObstacle(itemId, ActorType.Normal, ActorCamp.CampOther, id);
        popo.Init(map.PositionToPoint(pos), power);
        if (obj)
            popo.ChangeShowObj(obj);
        else
            popo.TransformExt.position = pos;
        map.AddObstacle(popo);
        mPopos.Add(popo);
        RedrawAllPopo();
        return popo;
    }

    /// <summary>
    /// The listed bombs leave the map and are destroyed; the other bombs' areas are redrawn.
    /// </summary>
    public void PopoBomb(List<long> bombIds)
    {
        MapManager map = MapManager.Singleton;
        foreach (long id in bombIds)
        {
            PopoObstacle popo = map.GetObstacleById(id) as PopoObstacle;
            if (popo == null)
                continue;
            map.RemoveObstacle(popo);
            popo.ClearArea();
            popo.destoryMe();
            mPopos.Remove(popo);
        }
        RedrawAllPopo();
    }

    public void RedrawPopoAttackArea(PopoObstacle popo)
    {
        if (!mPopos.Contains(popo))
            mPopos.Add(popo);
        popo.DrawArea();
    }

    /// <summary>
    /// Bombs no longer on the map (gulped, silenced) are dropped from the list.
    /// </summary>
    public void RedrawAllPopo()
    {
        MapManager map = MapManager.Singleton;
        mPopos.RemoveAll(p => map.GetObstacleById(p.getActorId()) != p);
        foreach (PopoObstacle popo in mPopos)
            popo.DrawArea();
    }
}
