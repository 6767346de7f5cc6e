// Container of the config table t_text.
using Data.Beans;

namespace Data.Containers
{
    public class t_textContainer : BeanContainer<t_textBean>
    {
        public t_textContainer() : base("t_text") { }
    }
}
