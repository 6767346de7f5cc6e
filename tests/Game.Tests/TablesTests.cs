using Data.Beans;
using Xunit;

// The config tables through GameManager.loadPreuseData's steps (ConfLoader, BeanFactory.loadAll, the
// language and global containers) and BeanFactory's lookups: hits, an empty text and nulls on misses.
[Collection("engine")]
public class TablesTests
{
    public TablesTests()
    {
        TestSupport.loadTables();
    }

    [Fact]
    public void LookupsGiveRowsOrMisses()
    {
        Assert.Equal("http://127.0.0.1:8090", BeanFactory.getGlobalBean(1003).t_string_param);
        Assert.Equal("确定", BeanFactory.getLanguageContent(946));
        Assert.Equal("Lv.7", BeanFactory.getLanguageContent(1050, 7));
        Assert.Equal(string.Empty, BeanFactory.getLanguageContent(-1));
        Assert.Null(BeanFactory.getGlobalBean(-1).t_string_param);
        Assert.Null(BeanFactory.getHeroBean(-1));

        t_heroBean hero = BeanFactory.getHeroBean(101);
        Assert.Equal(1001, hero.t_skill1_ID);
        Assert.Equal(101, BeanFactory.getSkinBean(1012).t_heroId);
        Assert.Equal(1, BeanFactory.getHeroLevelBean(101, 1).t_attributeId);
        Assert.Equal(2, BeanFactory.getTaskBeans(2).Count);
        Assert.True(GameDataManager.Instance.t_mallContainer.getList().Count > 1);
    }
}
