// Container of the config table t_item.
using Data.Beans;

namespace Data.Containers
{
    public class t_itemContainer : BeanContainer<t_itemBean>
    {
        public t_itemContainer() : base("t_item") { }
    }
}
