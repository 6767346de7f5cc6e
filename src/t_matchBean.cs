// Row of the config table t_match (Resources/Config/t_match.txt).
namespace Data.Beans
{
    public class t_matchBean
    {
        public int id;
        public string name;
        public string desc;
    }
}
