// Row of the config table t_bomb (Resources/Config/t_bomb.txt).
namespace Data.Beans
{
    public class t_bombBean
    {
        public int t_id;
        public string name;
        public string t_icon;
        public int resId;
        public int previewResId;
    }
}
