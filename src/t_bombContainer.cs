// Container of the config table t_bomb.
using Data.Beans;

namespace Data.Containers
{
    public class t_bombContainer : BeanContainer<t_bombBean>
    {
        public t_bombContainer() : base("t_bomb") { }
    }
}
