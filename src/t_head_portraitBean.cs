// Row of the config table t_head_portrait (Resources/Config/t_head_portrait.txt).
namespace Data.Beans
{
    public class t_head_portraitBean
    {
        public int t_id;
        public string t_icon;
        public string t_head_frame;
    }
}
