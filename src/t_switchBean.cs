// Row of the config table t_switch (Resources/Config/t_switch.txt).
namespace Data.Beans
{
    public class t_switchBean
    {
        public int t_switch_control;
    }
}
