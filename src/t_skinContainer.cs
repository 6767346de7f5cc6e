// Container of the config table t_skin.
using Data.Beans;

namespace Data.Containers
{
    public class t_skinContainer : BeanContainer<t_skinBean>
    {
        public t_skinContainer() : base("t_skin") { }
    }
}
