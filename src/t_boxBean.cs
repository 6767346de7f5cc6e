// Row of the config table t_box (Resources/Config/t_box.txt).
namespace Data.Beans
{
    public class t_boxBean
    {
        public int t_id;
        public string t_name;
        public string t_icon;
    }
}
