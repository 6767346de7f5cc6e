// Container of the config table t_coinmall.
using Data.Beans;

namespace Data.Containers
{
    public class t_coinmallContainer : BeanContainer<t_coinmallBean>
    {
        public t_coinmallContainer() : base("t_coinmall") { }
    }
}
