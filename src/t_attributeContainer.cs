// Container of the config table t_attribute.
using Data.Beans;

namespace Data.Containers
{
    public class t_attributeContainer : BeanContainer<t_attributeBean>
    {
        public t_attributeContainer() : base("t_attribute") { }
    }
}
