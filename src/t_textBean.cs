// Row of the config table t_text (Resources/Config/t_text.txt).
namespace Data.Beans
{
    public class t_textBean
    {
        public string t_SC;
    }
}
