// Container of the config table t_ladder.
using Data.Beans;

namespace Data.Containers
{
    public class t_ladderContainer : BeanContainer<t_ladderBean>
    {
        public t_ladderContainer() : base("t_ladder") { }
    }
}
