// Row of the config table t_talkingdata (Resources/Config/t_talkingdata.txt).
namespace Data.Beans
{
    public class t_talkingdataBean
    {
    }
}
