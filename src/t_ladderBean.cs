// Row of the config table t_ladder (Resources/Config/t_ladder.txt).
namespace Data.Beans
{
    public class t_ladderBean
    {
        public int t_start_rankvalue;
        public int t_end_rankvalue;
    }
}
