// Container of the config table t_skill.
using Data.Beans;

namespace Data.Containers
{
    public class t_skillContainer : BeanContainer<t_skillBean>
    {
        public t_skillContainer() : base("t_skill") { }
    }
}
