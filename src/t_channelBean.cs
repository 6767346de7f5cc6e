// Row of the config table t_channel (Resources/Config/t_channel.txt).
namespace Data.Beans
{
    public class t_channelBean
    {
        public int t_share;
    }
}
