// Container of the config table t_voice.
using Data.Beans;

namespace Data.Containers
{
    public class t_voiceContainer : BeanContainer<t_voiceBean>
    {
        public t_voiceContainer() : base("t_voice") { }
    }
}
