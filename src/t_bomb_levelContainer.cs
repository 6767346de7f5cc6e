// Container of the config table t_bomb_level.
using Data.Beans;

namespace Data.Containers
{
    public class t_bomb_levelContainer : BeanContainer<t_bomb_levelBean>
    {
        public t_bomb_levelContainer() : base("t_bomb_level") { }
    }
}
