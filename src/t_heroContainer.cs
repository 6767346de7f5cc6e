// Container of the config table t_hero.
using Data.Beans;

namespace Data.Containers
{
    public class t_heroContainer : BeanContainer<t_heroBean>
    {
        public t_heroContainer() : base("t_hero") { }
    }
}
