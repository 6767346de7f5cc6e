// Row of the config table t_hero (Resources/Config/t_hero.txt).
namespace Data.Beans
{
    public class t_heroBean
    {
        public string t_name;
        public string t_avatar;
        public int t_skill1_ID;
        public int t_skill2_ID;
        public string t_skinId;
    }
}
