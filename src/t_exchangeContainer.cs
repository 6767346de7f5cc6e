// Container of the config table t_exchange.
using Data.Beans;

namespace Data.Containers
{
    public class t_exchangeContainer : BeanContainer<t_exchangeBean>
    {
        public t_exchangeContainer() : base("t_exchange") { }
    }
}
