// Container of the config table t_card.
using Data.Beans;

namespace Data.Containers
{
    public class t_cardContainer : BeanContainer<t_cardBean>
    {
        public t_cardContainer() : base("t_card") { }
    }
}
