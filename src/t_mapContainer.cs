// Container of the config table t_map.
using Data.Beans;

namespace Data.Containers
{
    public class t_mapContainer : BeanContainer<t_mapBean>
    {
        public t_mapContainer() : base("t_map") { }
    }
}
