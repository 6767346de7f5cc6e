/*
 * Loads the data tables and, after a reset, instantiates every model named by the skin, wing and
 * decorate rows and every effect named by the buff and action rows through Res.Singleton, then
 * loads each map obstacle by its resource bean's name from the map_1 bundle; any null result fails
 * the test.
 */
using Data.Beans;
using UnityEngine;
using Xunit;

// Every model, skin, obstacle and effect that a table row names loads the way the game loads it.
public class ArtTests
{
    [Fact]
    public void EveryModelObstacleAndEffectTheTablesNameLoads()
    {
        TestSupport.loadTables();
        TestSupport.reset();
        GameDataManager tables = GameDataManager.Instance;
        foreach (t_skinBean s in tables.t_skinContainer.getList()) Assert.NotNull(Res.Singleton.InstantiateModel(s.t_model));
        foreach (t_wingBean w in tables.t_wingContainer.getList()) Assert.NotNull(Res.Singleton.InstantiateModel(w.t_model));
        foreach (t_decorateBean d in tables.t_decorateContainer.getList())
        {
            Assert.NotNull(Res.Singleton.InstantiateModel(d.t_model));
            Assert.NotNull(Res.Singleton.InstantiateModel(d.t_model_bg));
        }
        // An effect id of 0 marks a row with no effect, so those rows are skipped rather than
        // loaded.
        foreach (t_buffBean b in tables.t_buffContainer.getList())
            if (b.t_buff_effectId != 0) Assert.NotNull(Res.Singleton.InstantiateEffcet(b.t_buff_effectId));
        foreach (t_actionBean a in tables.t_actionContainer.getList())
            if (a.t_action_effect != 0) Assert.NotNull(Res.Singleton.InstantiateEffcet(a.t_action_effect));
        // The bundle is opened once and all obstacles are looked up in it, each by the t_name of
        // the resource bean that its resId selects.
        AssetBundle map = AssetBundle.LoadFromFile("map_1.unity3d");
        foreach (t_mapObsBean o in tables.t_mapObsContainer.getList())
            Assert.NotNull(map.LoadAsset<GameObject>(BeanFactory.getResourcesBean(o.resId).t_name));
    }
}
