// Row of the config table t_bomb_level (Resources/Config/t_bomb_level.txt).
namespace Data.Beans
{
    public class t_bomb_levelBean
    {
        public int t_attributeId;
    }
}
