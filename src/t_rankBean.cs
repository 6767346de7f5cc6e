// Row of the config table t_rank (Resources/Config/t_rank.txt).
namespace Data.Beans
{
    public class t_rankBean
    {
        public int t_id;
        public int t_group;
        public int t_subTag;
        public string t_name;
        public string t_tiele;
    }
}
