// Row of the config table t_voice (Resources/Config/t_voice.txt).
namespace Data.Beans
{
    public class t_voiceBean
    {
        public int t_type;
        public string t_voicename;
    }
}
