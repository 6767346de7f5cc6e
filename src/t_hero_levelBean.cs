// Row of the config table t_hero_level (Resources/Config/t_hero_level.txt).
namespace Data.Beans
{
    public class t_hero_levelBean
    {
        public int t_level_exp;
        public int t_attributeId;
    }
}
