// Container of the config table t_match.
using Data.Beans;

namespace Data.Containers
{
    public class t_matchContainer : BeanContainer<t_matchBean>
    {
        public t_matchContainer() : base("t_match") { }
    }
}
