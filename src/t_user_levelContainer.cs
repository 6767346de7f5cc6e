// Container of the config table t_user_level.
using Data.Beans;

namespace Data.Containers
{
    public class t_user_levelContainer : BeanContainer<t_user_levelBean>
    {
        public t_user_levelContainer() : base("t_user_level") { }
    }
}
