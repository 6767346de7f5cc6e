// Container of the config table t_equip.
using Data.Beans;

namespace Data.Containers
{
    public class t_equipContainer : BeanContainer<t_equipBean>
    {
        public t_equipContainer() : base("t_equip") { }
    }
}
