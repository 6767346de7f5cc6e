// Container of the config table t_friendinvite.
using Data.Beans;

namespace Data.Containers
{
    public class t_friendinviteContainer : BeanContainer<t_friendinviteBean>
    {
        public t_friendinviteContainer() : base("t_friendinvite") { }
    }
}
