// Row of the config table t_action (Resources/Config/t_action.txt).
namespace Data.Beans
{
    public class t_actionBean
    {
        public int t_owner;
        public int t_action_effect;
    }
}
