// Container of the config table t_decorate.
using Data.Beans;

namespace Data.Containers
{
    public class t_decorateContainer : BeanContainer<t_decorateBean>
    {
        public t_decorateContainer() : base("t_decorate") { }
    }
}
