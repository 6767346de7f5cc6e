// Row of the config table t_Challenge (Resources/Config/t_Challenge.txt).
namespace Data.Beans
{
    public class t_ChallengeBean
    {
        public int t_id;
    }
}
