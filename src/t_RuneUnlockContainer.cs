// Container of the config table t_RuneUnlock.
using Data.Beans;

namespace Data.Containers
{
    public class t_RuneUnlockContainer : BeanContainer<t_RuneUnlockBean>
    {
        public t_RuneUnlockContainer() : base("t_RuneUnlock") { }
    }
}
