// Container of the config table t_channel.
using Data.Beans;

namespace Data.Containers
{
    public class t_channelContainer : BeanContainer<t_channelBean>
    {
        public t_channelContainer() : base("t_channel") { }
    }
}
