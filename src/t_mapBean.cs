// Row of the config table t_map (Resources/Config/t_map.txt).
namespace Data.Beans
{
    public class t_mapBean
    {
        public string BGM;
        public int reliveTime;
    }
}
