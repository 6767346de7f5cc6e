/*
 * Builds effect instances from resource ids. It can place one at a fixed world point under a
 * shared root and register it on the map as an EffectBase. It can also attach one to a target
 * transform, or simply return it activated.
 */
using UnityEngine;

public class EffectCreatorManager : SingletonBehaviourTemp<EffectCreatorManager> {

    Transform effectRoot;

    protected override void Init()
    {
        // The guard means the shared root is created once even if Init runs again.
        if (effectRoot)
        {
            return;
        }
        effectRoot = new GameObject("effectRoot").transform;
        effectRoot.position = Vector3.zero;
    }

    /// <summary>
    /// 创建单个定点特效
    /// </summary>
    /// <param name="effectId"></param>
    public void CreateSingleFixedEffect(long effectId, int resId, Vector3 pos)
    {
        GameObject go = Res.Singleton.InstantiateEffcet(resId);
        if (go == null)
        {
            return;
        }
        Transform tran = go.transform;
        tran.position = pos;
        // SetParent keeps the world position by default, so the position set on the line above
        // survives the reparenting.
        tran.SetParent(effectRoot);
        AddObjectToMap(effectId, go);
    }

    void AddObjectToMap(long id, GameObject go)
    {

        // Template id 0, the Normal type and CampOther mark the effect as a neutral actor. The
        // effect id becomes its actor id for map lookups.
        EffectBase obj = new EffectBase(0, ActorType.Normal, ActorCamp.CampOther, id);
        obj.ChangeShowObj(go);
        MapManager.Singleton.AddObjectToMapSearch(obj);
    }

    public GameObject CreateEffectToTarget(int resId, Transform target)
    {
        GameObject go = Res.Singleton.InstantiateEffcet(resId);
        if (go == null)
        {
            return null;
        }
        Transform tran = go.transform;
        tran.SetParent(target);
        // Zeroing local rotation and position and setting local scale to one makes the effect sit
        // at the target's origin and inherit its rotation and scale.
        tran.localEulerAngles = Vector3.zero;
        tran.localPosition = Vector3.zero;
        tran.localScale = Vector3.one;
        return go;
    }


    /// <summary>
    /// 获取单个特效star
    /// </summary>
    /// <param name="resId"></param>
    /// <returns></returns>
    public GameObject CreateEffect(int resId)
    {
        GameObject go = Res.Singleton.InstantiateEffcet(resId);
        if (go == null)
        {
            return null;
        }
        // Instances can come back inactive, so they are switched on before being returned.
        if (!go.activeSelf)
        {
            go.gameObject.SetActive(true);
        }
        return go;
    }
}
