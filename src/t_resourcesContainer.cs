// Container of the config table t_resources.
using Data.Beans;

namespace Data.Containers
{
    public class t_resourcesContainer : BeanContainer<t_resourcesBean>
    {
        public t_resourcesContainer() : base("t_resources") { }
    }
}
