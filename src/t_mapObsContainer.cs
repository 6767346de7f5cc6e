// Container of the config table t_mapObs.
using Data.Beans;

namespace Data.Containers
{
    public class t_mapObsContainer : BeanContainer<t_mapObsBean>
    {
        public t_mapObsContainer() : base("t_mapObs") { }
    }
}
