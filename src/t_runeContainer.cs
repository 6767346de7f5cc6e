// Container of the config table t_rune.
using Data.Beans;

namespace Data.Containers
{
    public class t_runeContainer : BeanContainer<t_runeBean>
    {
        public t_runeContainer() : base("t_rune") { }
    }
}
