using System.Collections.Generic;
using DG.Tweening;
using Message;
using UnityEngine;

/// <summary>
/// Items lying on the map: created from the map info, drops and random drops, removed when
/// picked up. Each is a bare map actor shown by the model named after its item id ("prop_ID").
/// </summary>
public class MapPropsManager
{
    /// <summary>
    /// point is where the item drops from and pos where it lands (server cells); a drop already on
    /// the map (isInit) is placed at pos at once, a new one jumps there.
    /// </summary>
    public void CreatorMapProp(long id, int itemId, Vec3 point, Vec3 pos, bool isInit)
    {
        MapManager map = MapManager.Singleton;
        Vector3 from = map.ServerPointToPosition(point);
        Vector3 to = map.ServerPointToPosition(pos).MapNormalized();
        EffectBase prop = new EffectBase(itemId, ActorType.Normal, ActorCamp.CampOther, id);
        GameObject obj = Res.Singleton.InstantiateModel("prop_" + itemId);
        if (obj)
            prop.ChangeShowObj(obj);
        Transform t = prop.TransformExt;
        if (isInit)
        {
            t.position = to;
        }
        else
        {
            t.position = from;
            t.DOMove(to, 0.3f);
        }
        map.AddObjectToMapSearch(prop);
    }

    public void BatchCreateProps(List<DropItemInfo> drops)
    {
        foreach (DropItemInfo info in drops)
        {
            Vec3 p = new Vec3 { x = info.x, y = 0, z = info.y };
            CreatorMapProp(info.id, info.itemId, p, p, false);
        }
    }

    public void PickDrop(long id, long roleId)
    {
        EffectBase prop = MapManager.Singleton.GetObstacleById<EffectBase>(id);
        if (prop == null)
            return;
        MapManager.Singleton.RemoveActorObject(prop);
        prop.destoryMe();
    }
}
