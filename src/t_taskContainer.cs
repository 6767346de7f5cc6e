// Container of the config table t_task.
using Data.Beans;

namespace Data.Containers
{
    public class t_taskContainer : BeanContainer<t_taskBean>
    {
        public t_taskContainer() : base("t_task") { }
    }
}
