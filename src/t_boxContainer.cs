// Container of the config table t_box.
using Data.Beans;

namespace Data.Containers
{
    public class t_boxContainer : BeanContainer<t_boxBean>
    {
        public t_boxContainer() : base("t_box") { }
    }
}
