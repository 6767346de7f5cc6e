// Container of the config table t_head_portrait.
using Data.Beans;

namespace Data.Containers
{
    public class t_head_portraitContainer : BeanContainer<t_head_portraitBean>
    {
        public t_head_portraitContainer() : base("t_head_portrait") { }
    }
}
