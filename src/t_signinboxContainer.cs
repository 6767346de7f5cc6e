// Container of the config table t_signinbox.
using Data.Beans;

namespace Data.Containers
{
    public class t_signinboxContainer : BeanContainer<t_signinboxBean>
    {
        public t_signinboxContainer() : base("t_signinbox") { }
    }
}
