// Container of the config table t_action.
using Data.Beans;

namespace Data.Containers
{
    public class t_actionContainer : BeanContainer<t_actionBean>
    {
        public t_actionContainer() : base("t_action") { }
    }
}
