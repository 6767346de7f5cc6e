// Container of the config table t_newuersignin.
using Data.Beans;

namespace Data.Containers
{
    public class t_newuersigninContainer : BeanContainer<t_newuersigninBean>
    {
        public t_newuersigninContainer() : base("t_newuersignin") { }
    }
}
