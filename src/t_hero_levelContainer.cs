// Container of the config table t_hero_level.
using Data.Beans;

namespace Data.Containers
{
    public class t_hero_levelContainer : BeanContainer<t_hero_levelBean>
    {
        public t_hero_levelContainer() : base("t_hero_level") { }
    }
}
