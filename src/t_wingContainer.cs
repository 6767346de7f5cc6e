// Container of the config table t_wing.
using Data.Beans;

namespace Data.Containers
{
    public class t_wingContainer : BeanContainer<t_wingBean>
    {
        public t_wingContainer() : base("t_wing") { }
    }
}
