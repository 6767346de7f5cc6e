/*
 * Keeps inactive GameObject clones parented under this singleton, one stack per prefab name, and
 * hands them out and takes them back. add instantiates clones of a prefab up to a count, spawn
 * pops one, activates it and may grow the pool, and recycle pushes an object onto the stack whose
 * key equals its name or destroys it when no such pool exists. Objects implementing IRecyclable
 * get onSpawn after activation and onRecycle before deactivation. Awake must run before add, since
 * it creates the pool map; before that, recycle does nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MonoObjectPool : SingletonBehaviour<MonoObjectPool>
{
    public enum PoolType : int
    {
        Common,
        Temp
    }

    /// <summary>
    /// A pool's stack, plus whether spawn may grow it once it is down to its last object.
    /// </summary>
    public class Pool
    {
        public Stack<GameObject> Container;
        public bool AutoExpand;

        public Pool(bool autoExpand)
        {
            Container = new Stack<GameObject>();
            AutoExpand = autoExpand;
        }
    };

    private Map<string, Pool> mPools;
    private const string mSuffix = "#$#$";

    public int DefaultAmount = 1;
    public int IncreaseAmount = 2;

    public override void Awake()
    {
        mPools = new Map<string, Pool>();
    }

    /// <summary>
    /// Tops an existing pool up to amount rather than adding amount more: with 1 stored and amount
    /// 3, two clones are pushed, and with 4 stored nothing happens. A non-positive amount becomes
    /// DefaultAmount. The autoExpand flag only takes effect when the pool is created here.
    /// </summary>
    public void add(GameObject pooled, int amount, bool autoExpand = true)
    {
        if (amount <= 0)
        {
            amount = DefaultAmount;
        }
        Pool pool = mPools.get(pooled.name);
        int amountLeft = 0;
        if (pool != null)
        {
            amountLeft = amount - pool.Container.Count;
        }
        else
        {
            pool = new Pool(autoExpand);
            amountLeft = amount;
        }

        if (amountLeft > 0)
        {
            for (int i = 0; i < amountLeft; ++i)
            {
                pool.Container.Push(newObject(pooled));
            }
            mPools.add(pooled.name, pool);
        }
    }

    public void remove(GameObject pooled)
    {
        Pool pool = mPools.get(pooled.name);
        if (pool != null)
        {
            pool.Container.Clear();
            pool = null;
            mPools.remove(pooled.name);
        }
    }

    /// <summary>
    /// Unlike remove(GameObject), this overload can destroy the stored clones; with destroy false
    /// they are only dropped from the stack.
    /// </summary>
    public void remove(string name, bool destroy = true)
    {
        Pool pool = mPools.get(name);
        if (pool != null)
        {
            if (destroy)
            {
                foreach (GameObject go in pool.Container)
                {
                    Destroy(go);
                }
            }
            pool.Container.Clear();
            pool = null;
            mPools.remove(name);
        }
    }

    public void removeAll(bool destroy)
    {
        foreach (var p in mPools.Container)
        {
            Pool pool = p.Value;
            if (pool != null)
            {
                if (destroy)
                {
                    foreach (GameObject go in pool.Container)
                    {
                        Destroy(go);
                    }
                }
                pool.Container.Clear();
                pool = null;
            }
        }
        mPools.Container.Clear();
    }

    private GameObject newObject(Object obj)
    {
        if (null == obj)
            return null;

        GameObject pooled = Instantiate(obj) as GameObject;
        pooled.SetActive(false);
        // Instantiate gives clones a "(Clone)" suffix, and restoring the prefab name is what lets
        // recycle find the pool by go.name.
        pooled.name = obj.name;

        pooled.transform.position = Vector3.zero;
        pooled.transform.rotation = Quaternion.identity;

        // Passing false keeps the zero position and identity rotation as local values under the
        // pool object.
        pooled.transform.SetParent(this.transform, false);

        return pooled;
    }

    public GameObject spawn(string strObj)
    {
        Pool pool = mPools.get(strObj);
        if (pool == null)
        {
            Logger.err(strObj + " can not find ");
            return null;
        }
        pool = mPools.get(strObj);
        // While AutoExpand is on, the last object is not handed out until it has served as the
        // template for IncreaseAmount new clones. With IncreaseAmount 2, a pool of 1 grows to 3
        // and spawn leaves 2. Without AutoExpand the last object is handed out, and the next spawn
        // logs an error and returns null.
        if (pool.Container.Count > 1)
        {
            return spawnObject(pool, pool.Container.Pop());
        }
        else if (pool.Container.Count == 1)
        {
            if (pool.AutoExpand)
            {
                GameObject go = pool.Container.Pop();
                for (int i = 0; i < IncreaseAmount; ++i)
                {
                    pool.Container.Push(newObject(go));
                }
                //放回去
                pool.Container.Push(go);
            }
            return spawnObject(pool, pool.Container.Pop());
        }
        else
        {
            Logger.err("there is no enough pool object " + strObj);
            return null;
        }
    }

    public GameObject spawn(string strObj, Transform parent)
    {
        GameObject go = spawn(strObj);
        if (go == null)
            return null;
        go.transform.SetParent(parent, false);
        return go;
    }

    public GameObject spawn(string strObj, Vector3 pos, Quaternion rotation, Transform parent = null)
    {
        GameObject go = spawn(strObj);
        if (go == null)
        {
            Logger.err("--" + strObj);
            return null;
        }
        // pos and rotation are world values, with or without a parent.
        if (parent != null)
        {
            go.transform.SetParent(parent, true);
        }
        go.transform.position = pos;
        go.transform.rotation = rotation;

        return go;
    }

    public bool containsKey(string name)
    {
        return mPools.ContainsKey(name);
    }

    /// <summary>
    /// The delay is a WaitForSeconds on a coroutine started through CoroutineManager, so it counts
    /// scaled game time.
    /// </summary>
    public void recycle(GameObject go, float seconds)
    {
        if (go == null)
            return;

        CoroutineManager.Singleton.startCoroutine(recycleUnitlMilliseconds(go, seconds));
    }

    private IEnumerator recycleUnitlMilliseconds(GameObject go, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        recycle(go);
    }

    /// <summary>
    /// The pool is chosen by the object's current name, so a spawned object that has been renamed
    /// is destroyed here instead of being pooled.
    /// </summary>
    public void recycle(GameObject go)
    {
        if (mPools == null)
            return;

        Pool pool = mPools.get(go.name);
        if (pool != null)
        {
            pool.Container.Push(recycleObject(pool, go));
        }
        else
        {
            Destroy(go);
        }
    }

    private GameObject recycleObject(Pool pool, GameObject go)
    {
        IRecyclable pr = go.GetInterface<IRecyclable>();
        if (pr != null)
        {
            pr.onRecycle();
        }
        go.SetActive(false);
        // Back under the pool, so the object no longer goes with the parent it was spawned under.
        go.transform.SetParent(this.transform, false);

        return go;
    }

    private GameObject spawnObject(Pool pool, GameObject go)
    {
        if (go == null)
        {
            Logger.err("go == null");
            return null;
        }
        go.SetActive(true);
        IRecyclable pr = go.GetInterface<IRecyclable>();
        if (pr != null)
        {
            pr.onSpawn();
        }

        return go;
    }
}
