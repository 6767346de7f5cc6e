// Row of the config table t_user_level (Resources/Config/t_user_level.txt).
namespace Data.Beans
{
    public class t_user_levelBean
    {
        public int t_exp;
    }
}
