// Container of the config table t_bombUnlock.
using Data.Beans;

namespace Data.Containers
{
    public class t_bombUnlockContainer : BeanContainer<t_bombUnlockBean>
    {
        public t_bombUnlockContainer() : base("t_bombUnlock") { }
    }
}
