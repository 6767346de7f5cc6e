// Container of the config table t_buff.
using Data.Beans;

namespace Data.Containers
{
    public class t_buffContainer : BeanContainer<t_buffBean>
    {
        public t_buffContainer() : base("t_buff") { }
    }
}
