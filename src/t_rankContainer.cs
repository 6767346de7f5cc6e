// Container of the config table t_rank.
using Data.Beans;

namespace Data.Containers
{
    public class t_rankContainer : BeanContainer<t_rankBean>
    {
        public t_rankContainer() : base("t_rank") { }
    }
}
