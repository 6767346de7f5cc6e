// Container of the config table t_guide.
using Data.Beans;

namespace Data.Containers
{
    public class t_guideContainer : BeanContainer<t_guideBean>
    {
        public t_guideContainer() : base("t_guide") { }
    }
}
