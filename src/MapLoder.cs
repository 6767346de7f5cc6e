/*
 * Loads a map and populates it in stages. StartLoadMap creates the scene roots and asks
 * MapPreLoading to load the map, passing it completion, progress and error callbacks. On
 * completion, LoadMapFinished sizes the MapManager grid from the map config and starts the
 * CreateMapDecorateObject coroutine. That coroutine places floor and edge decoration, then drop
 * items, bombs and obstacles, then every role. It reports progress to MapService between stages
 * and sets loadFinished only at the very end. Roles that arrive before role loading has started
 * are buffered and merged in when it starts. Destroy hides the map root and stops the stored
 * coroutine.
 */
using System.Collections.Generic;
using Data.Beans;
using Message;
using UnityEngine;

public class MapLoder : SingletonBehaviourTemp<MapLoder>
{
    private List<long> startUpCoroutineId;
    private Transform mapDecorateRoot;
    private Transform mapObsRoot;

    /// <summary>
    /// Caches the prefab loaded for each resId so each bundle asset is loaded once. A null load
    /// result is cached too, so later requests for that resId log an error without loading it
    /// again.
    /// </summary>
    private Dictionary<int, GameObject> mapObjects = new Dictionary<int, GameObject>();

    private List<MapObs> mapObsInfo = new List<MapObs>();
    /// <summary>
    /// Static, so the buffer outlives any one loader instance. It holds roles passed to
    /// LoadSingleMapRole before StartLoadActorObject ran, and is emptied once they are merged into
    /// mapObsRoleInfo.
    /// </summary>
    private static List<MapRole> newAddMapRole = new List<MapRole>();
    private List<MapRole> mapObsRoleInfo = new List<MapRole>();
    private List<DropItemInfo> dropItemInfo = new List<DropItemInfo>();
    private List<BombInfo> bombInfo = new List<BombInfo>();

    /// <summary>
    /// Set in StartLoadActorObject and never reset in this class. Once it is set, LoadSingleMapRole
    /// loads each new role at once instead of buffering it.
    /// </summary>
    private bool isStartLoadRole = false;

    /// <summary>
    /// The main role's camp, taken from the role list before any role is loaded; -1 until then.
    /// </summary>
    private int myselfCamp = -1;

    public Transform mapRoot { get; private set; }

    public string mapName
    {
        get { return SingletonTemplate<MapPreLoading>.Singleton.mapName; }
    }

    public List<MapRole> MapRoles
    {
        get { return this.mapObsRoleInfo; }
    }

    /// <summary>
    /// Cleared when a load starts and set only after the decorate coroutine's final half-second
    /// wait, so it stays false if the coroutine is stopped early.
    /// </summary>
    public bool loadFinished = false;

    public void StartLoadMap(int mapId)
    {
        loadFinished = false;

        CreateRoot();

        // The three callbacks drive the rest of the load: LoadMapFinished starts the grid setup
        // and the decorate coroutine, LoadPreMapProgress reports the first third of the progress,
        // and LoadMapError only logs.
        SingletonTemplate<MapPreLoading>.Singleton.Load(mapId, LoadMapFinished, LoadPreMapProgress, LoadMapError);
    }

    public void StartLoadMap(ResMapAllInfo res)
    {
        this.StartLoadMap(res.mapId);

        // These lists are assigned after the load has started. The decorate coroutine reads them
        // only after its first yield, in StartLoadObstacle and StartLoadActorObject.
        BattingData.mapId = res.mapId;
        this.mapObsInfo = res.obss;
        this.mapObsRoleInfo = res.roles;
        this.dropItemInfo = res.drops;
        this.bombInfo = res.bombs;
    }

    public void StartLoadObstacle()
    {
        foreach (DropItemInfo itemInfo in dropItemInfo)
        {
            // Drop items come with server coordinates in x/y. The server y becomes z, and the same
            // point is passed as both position arguments.
            Vec3 p = new Vec3() { x = itemInfo.x, y = 0, z = itemInfo.y };
            SingletonTemplate<MapManager>.Singleton.mapPropsManager.CreatorMapProp(itemInfo.id, itemInfo.itemId, p, p, true);
        }

        Vector3 pos = new Vector3();
        foreach (BombInfo info in bombInfo)
        {
            // Bomb positions are converted from server cell units to world space, e.g. x=2.5,
            // y=3.5 with unit 56 gives (140, 0, -196), the centre of cell (2,3).
            SingletonTemplate<MapManager>.Singleton.ServerPointToPosition(info.x, info.y, ref pos);

            SingletonTemplate<MapManager>.Singleton.popoManager.CreatePopo(pos, info.id, info.itemId, info.power, info.decorateId);
        }

        foreach (MapObs mapObsDto in mapObsInfo)
        {
            t_mapObsBean bean = BeanFactory.getMapObsBean(mapObsDto.modelId);
            if (bean == null)
            {
                Logger.err("找不到对应的障碍物:" + mapObsDto.modelId);
                continue;
            }

            // Obstacle coordinates are truncated to whole grid cells. An obstacle is skipped when
            // its bean is missing or its cell is already occupied.
            MapPoint point = new MapPoint((int)mapObsDto.x, (int)mapObsDto.y);

            ObstacleBase ob = SingletonTemplate<MapManager>.Singleton.GetObstacle(point);
            if (ob != null)
            {
                Logger.err("当前位置有障碍物:" + point.ToString());
                continue;
            }

            GameObject mapObject = CreateMapObject(bean.resId, SingletonTemplate<MapManager>.Singleton.PointToPosition(point), mapObsRoot);
            // The ObstacleBase is created and registered only if its model instantiated, so a
            // failed resource leaves the cell free.
            if (mapObject)
            {
                ob = new ObstacleBase(mapObsDto.modelId, ActorType.Normal, ActorCamp.CampOther, mapObsDto.id);
                ob.Init(point, bean);
                ob.ChangeShowObj(mapObject);
                SingletonTemplate<MapManager>.Singleton.AddObstacle(ob);
            }
        }
    }

    private void StartLoadActorObject()
    {
        isStartLoadRole = true;

        // Roles buffered before this point are appended to the server's role list, so camps are
        // assigned and models created for them in the same pass.
        if (newAddMapRole.Count > 0)
        {
            mapObsRoleInfo.AddRange(newAddMapRole);
            newAddMapRole.Clear();
        }

        SingletonTemplate<MapPlayerCampTools>.Singleton.SetAllCamp(mapObsRoleInfo);
        // The camp is seeded from MapPlayerCampTools before the loop. Roles listed before the main
        // role are therefore compared against this value, and LoadMapRole overwrites it when the
        // main role itself is reached.
        myselfCamp = SingletonTemplate<MapPlayerCampTools>.Singleton.selfCamp;

        foreach (MapRole role in mapObsRoleInfo)
        {
            this.LoadMapRole(role);
        }
    }

    public void LoadMapRole(MapRole role)
    {
        long mainRoleId = SingletonTemplate<PlayerInfo>.Singleton.roleId;
        GameObject model = CreatePlayerModel(role);
        if (model == null)
        {
            Logger.err("加载英雄模型错误");
            return;
        }
        SetRoleWing(model, role.wingId);

        Vector3 postion = new Vector3();
        // This overrides the position CreatePlayerModel set. Role x/y are server cell units,
        // scaled by the grid unit, with z negated.
        SingletonTemplate<MapManager>.Singleton.ServerPointToPosition(role.x, role.y, ref postion);
        model.transform.localPosition = postion;

        ActorParam param = new ActorParam();
        param.skinId = role.skinId;

        // Roles in the main role's camp become allies, all others enemies.
        if (role.roleId == mainRoleId)
        {
            // The main role pins myselfCamp to its own camp, so every role loaded after it is
            // classed against that camp.
            myselfCamp = role.camp;
            Actor actor = SingletonTemplate<ActorManager>.Singleton.create(role.heroId, ActorType.MainCityPlayer, ActorCamp.CampPlayer, model, param, role.roleId, true);
            actor.setBasePropertyFormService(role);

            // Only the main role's carried item id and count are copied into BattingData.
            BattingData.useItemId = role.carryItemId;
            BattingData.itemNum = role.carryItemCount;
        }
        else if (role.camp == myselfCamp)
        {
            Actor actor = SingletonTemplate<ActorManager>.Singleton.create(role.heroId, ActorType.Player, ActorCamp.CampPlayer, model, param, role.roleId, true);
            actor.setBasePropertyFormService(role);
        }
        else
        {
            Actor actor = SingletonTemplate<ActorManager>.Singleton.create(role.heroId, ActorType.EnemyPlayer, ActorCamp.CampEnemy, model, param, role.roleId, true);
            actor.setBasePropertyFormService(role);
        }
    }

    public void LoadSingleMapRole(MapRole role)
    {
        // Once role loading has started, a late role gets its camp assigned and its model created
        // immediately. Before that it waits in the static buffer.
        if (isStartLoadRole)
        {
            SingletonTemplate<MapPlayerCampTools>.Singleton.SetSingleCamp(role);

            this.LoadMapRole(role);
        }
        else
        {
            newAddMapRole.Add(role);
        }
    }

    private GameObject CreatePlayerModel(MapRole role)
    {
        string name = HeroSkinTools.GetHeroSkinModelName(role.skinId);
        GameObject model = SingletonTemplate<Res>.Singleton.InstantiateModel(name);
        if (model == null)
        {
            return null;
        }

        // Server coordinates are used here unscaled. LoadMapRole replaces the position with the
        // unit-scaled one.
        model.transform.position = new Vector3(role.x, 0, role.y);

        return model;
    }

    private void SetRoleWing(GameObject role, int wingId)
    {
        // A wingId of 0, or one with no wing bean, leaves the model without a wing.
        if (wingId == 0)
        {
            return;
        }

        t_wingBean wingBean = BeanFactory.getWingBean(wingId);
        if (wingBean == null)
        {
            return;
        }

        GameObject wingObj = SingletonTemplate<Res>.Singleton.InstantiateModel(wingBean.t_model);


        HeroAnimation ani = role.GetComponent<HeroAnimation>();
        // The wing is parented to the HeroAnimation wing point and reset to its local origin, with
        // zero rotation and unit scale, so it follows that point.
        wingObj.transform.SetParent(ani.wingPoint);
        wingObj.transform.localPosition = Vector3.zero;
        wingObj.transform.localEulerAngles = Vector3.zero;
        wingObj.transform.localScale = Vector3.one;
    }

    public GameObject LoaderPopoObject(int itemId, Vector3 pos, ref t_bombBean bean, int resId = 0)
    {
        // The bean is returned through the ref parameter even when no object is created. It is
        // null when the item id is unknown.
        bean = BeanFactory.getBombBean(itemId);
        if (bean == null)
        {
            Logger.err("找不到对应的泡泡:" + itemId);
            return null;
        }

        // A non-zero resId is tried first through the map's asset bundles. If that fails, the bomb
        // bean's own resource is instantiated through Res.
        if (resId != 0)
        {
            GameObject custom = CreateMapObject(resId, pos, mapObsRoot);
            if (custom)
            {
                return custom;
            }
        }

        return CreatePopo(bean.resId, pos, mapObsRoot);
    }

    private void CreateRoot()
    {
        // Each root is created only if missing or destroyed (Unity's bool check). Repeated loads
        // therefore reuse the roots that still exist, and the two child roots hang under mapRoot.
        if (!mapRoot)
        {
            this.mapRoot = new GameObject("mapRoot").transform;
            this.mapRoot.position = Vector3.zero;
            this.mapRoot.localScale = Vector3.one;
        }

        if (!mapDecorateRoot)
        {
            this.mapDecorateRoot = new GameObject("mapDecorateRoot").transform;
            this.mapDecorateRoot.SetParent(this.mapRoot);
            this.mapDecorateRoot.localPosition = Vector3.zero;
            this.mapDecorateRoot.localScale = Vector3.one;
        }

        if (!mapObsRoot)
        {
            this.mapObsRoot = new GameObject("mapObsRoot").transform;
            this.mapObsRoot.SetParent(this.mapRoot);
            this.mapObsRoot.localPosition = Vector3.zero;
            this.mapObsRoot.localScale = Vector3.one;
        }
    }

    private void LoadMapError()
    {
        Logger.err("地图加载错误");
    }

    private void LoadPreMapProgress(float v)
    {
        // Scales the pre-load progress into the first third, e.g. v=0.5 reports (int)(50/3)=16.
        SingletonTemplate<MapService>.Singleton.reqLoadMapState((int)(v * 100 / 3));
    }

    private void LoadMapProgress(int p)
    {
        SingletonTemplate<MapService>.Singleton.reqLoadMapState(p);
    }

    private void LoadMapFinished()
    {
        // The reported values here and in the coroutine are random integers from Unity's
        // Random.Range, whose int form excludes the upper bound, so 30–39 here.
        LoadMapProgress(Random.Range(30, 40));

        System.Collections.Hashtable mapConfig = SingletonTemplate<MapPreLoading>.Singleton.MapConfig;

        // Width and height are in cells. Unit is the cell size in world units; MapManager.Init
        // replaces a unit of 0 with 56.
        int width = mapConfig.HashToInt("width");
        int height = mapConfig.HashToInt("height");
        int unit = mapConfig.HashToInt("unit");

        CreateMapDataModel(width, height, unit);

        this.startUpCoroutineId = new List<long>();
        // The coroutine id is kept so Destroy can stop the staged load.
        this.startUpCoroutineId.Add(CoroutineManager.Singleton.startCoroutine(CreateMapDecorateObject(width, height, unit)));
    }

    void LoadObsTest()
    {
        List<MapObs> lists = new List<MapObs>();
        for (int iLooper = 0; iLooper < 10; iLooper++)
        {
            MapObs mapObs = new MapObs();
            mapObs.id = iLooper;
            mapObs.modelId = 1;
            Vector3 pos = SingletonTemplate<MapManager>.Singleton.PointToPosition(iLooper, iLooper);
            mapObs.x = pos.x;
            mapObs.y = pos.z;
            lists.Add(mapObs);
        }
    }

    System.Collections.IEnumerator CreateMapDecorateObject(int mapWidth, int height, int unit)
    {
        System.Collections.Hashtable mapDecorateConfig = SingletonTemplate<MapPreLoading>.Singleton.MapDecorateConfig;

        //地板
        int[] blocks = mapDecorateConfig.HashArrayListToIntArr("block");
        // Block resource ids are consumed in row-major order, one per cell, across height rows of
        // mapWidth cells.
        int blockLength = blocks.Length;
        int blockIndex = 0;
        // Half a cell, so each tile sits at its cell centre. With unit 56 the cell in column 2,
        // row 1 lands at (140, 0, -84), matching MapManager.PointToPosition.
        int offect = unit / 2;
        for (int iLooper = 0; iLooper < height; iLooper++)
        {
            for (int i = 0; i < mapWidth; i++)
            {
                // Running out of block ids exits only the inner loop, so the error is logged again
                // for each remaining row.
                if (blockIndex >= blockLength)
                {
                    Logger.err("生成地块出错:地块数量不够");
                    break;
                }
                Vector3 pos = new Vector3(i * unit + offect, 0, -iLooper * unit - offect);

                CreateMapObject(blocks[blockIndex++], pos, mapDecorateRoot);
            }
        }

        // Yields a frame between floor and edge placement, spreading the instantiation cost.
        yield return new WaitForFixedUpdate();

        //边缘
        System.Collections.Hashtable[] edge = mapDecorateConfig.HashToHashArr("edge");
        foreach (System.Collections.Hashtable hash in edge)
        {
            int resId = hash.HashToInt("resId");
            // Edge pieces carry explicit positions and a y-axis angle from the config, rather than
            // grid cells.
            Vector3 pos = new Vector3(hash.HashToFloat("x"), hash.HashToFloat("y"), hash.HashToFloat("z"));
            float angle = hash.HashToFloat("angle");
            CreateMapObject(resId, pos, mapDecorateRoot, angle);
        }

        LoadMapProgress(Random.Range(30, 60));

        // Obstacles and bombs need the grid that CreateMapDataModel set up in LoadMapFinished
        // before this coroutine started.
        StartLoadObstacle();

        LoadMapProgress(Random.Range(60, 90));

        yield return new WaitForFixedUpdate();

        // Roles load after the obstacles, and after another frame.
        this.StartLoadActorObject();

        LoadMapProgress(Random.Range(90, 100));

        yield return new WaitForSeconds(0.5f);

        LoadMapProgress(100);

        this.loadFinished = true;
    }

    private GameObject CreateMapObject(int resId, Vector3 pos, Transform parent, float angle = 0)
    {
        t_resourcesBean res = BeanFactory.getResourcesBean(resId);
        if (res == null)
        {
            return null;
        }

        GameObject asset = null;

        // The cache is checked first, so the bundle lookup and LoadAsset run once per resId.
        if (!mapObjects.TryGetValue(resId, out asset))
        {
            AssetBundle bundle = SingletonTemplate<MapPreLoading>.Singleton.GetBundle(resId);
            if (bundle == null)
            {
                Logger.err("获取Ab错误:" + res.t_name);
                return null;
            }

            asset = bundle.LoadAsset<GameObject>(res.t_name);

            mapObjects.Add(resId,asset);
        }

        if (asset == null)
        {
            Logger.err("Load GameObject错误:" + res.t_name);
            return null;
        }

        // Every call instantiates a fresh copy of the cached prefab, parented under the given root
        // with unit scale, the given local position and a y rotation of angle degrees.
        GameObject obj = GameObject.Instantiate<GameObject>(asset);
        obj.transform.SetParent(parent);
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = pos;
        obj.transform.localEulerAngles = new Vector3(0, angle, 0);

        return obj;
    }

    private GameObject CreatePopo(int resId, Vector3 pos, Transform parent)
    {
        t_resourcesBean res = BeanFactory.getResourcesBean(resId);
        if (res == null)
        {
            return null;
        }

        // Bomb models load by name through Res, not from the map bundles used by CreateMapObject.
        GameObject obj = SingletonTemplate<Res>.Singleton.InstantiateModel(res.t_name);
        if (obj == null)
        {
            Logger.err("加载泡泡失败:" + res.t_name);
            return null;
        }

        obj.transform.SetParent(parent);
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = pos;
        return obj;
    }

    private void CreateMapDataModel(int width, int height, int unit)
    {
        // Replaces the grid and creates new bomb and prop managers in MapManager.
        SingletonTemplate<MapManager>.Singleton.Init(width, height, unit);
    }

    public void Destroy()
    {
        if (mapRoot)
        {
            // The root is deactivated, not destroyed, so CreateRoot will reuse it on the next
            // load.
            mapRoot.gameObject.SetActive(false);
        }

        // Null until LoadMapFinished runs, so Destroy also works when no load ever finished.
        if (this.startUpCoroutineId != null)
        {
            foreach (long id in this.startUpCoroutineId)
            {
                CoroutineManager.Singleton.stopCoroutine(id);
            }
        }
    }
}
