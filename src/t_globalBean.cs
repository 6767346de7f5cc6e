// Row of the config table t_global (Resources/Config/t_global.txt).
namespace Data.Beans
{
    public class t_globalBean
    {
        public int t_int_param;
        public string t_string_param;
    }
}
