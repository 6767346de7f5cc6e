// Container of the config table t_global.
using Data.Beans;

namespace Data.Containers
{
    public class t_globalContainer : BeanContainer<t_globalBean>
    {
        public t_globalContainer() : base("t_global") { }
    }
}
