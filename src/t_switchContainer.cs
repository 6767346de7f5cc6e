// Container of the config table t_switch.
using Data.Beans;

namespace Data.Containers
{
    public class t_switchContainer : BeanContainer<t_switchBean>
    {
        public t_switchContainer() : base("t_switch") { }
    }
}
