// Container of the config table t_signin.
using Data.Beans;

namespace Data.Containers
{
    public class t_signinContainer : BeanContainer<t_signinBean>
    {
        public t_signinContainer() : base("t_signin") { }
    }
}
