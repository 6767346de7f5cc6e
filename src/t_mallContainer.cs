// Container of the config table t_mall.
using Data.Beans;

namespace Data.Containers
{
    public class t_mallContainer : BeanContainer<t_mallBean>
    {
        public t_mallContainer() : base("t_mall") { }
    }
}
