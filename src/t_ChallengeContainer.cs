// Container of the config table t_Challenge.
using Data.Beans;

namespace Data.Containers
{
    public class t_ChallengeContainer : BeanContainer<t_ChallengeBean>
    {
        public t_ChallengeContainer() : base("t_Challenge") { }
    }
}
