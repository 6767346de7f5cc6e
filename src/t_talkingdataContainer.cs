// Container of the config table t_talkingdata.
using Data.Beans;

namespace Data.Containers
{
    public class t_talkingdataContainer : BeanContainer<t_talkingdataBean>
    {
        public t_talkingdataContainer() : base("t_talkingdata") { }
    }
}
