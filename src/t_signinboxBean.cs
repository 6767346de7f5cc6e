// Row of the config table t_signinbox (Resources/Config/t_signinbox.txt).
namespace Data.Beans
{
    public class t_signinboxBean
    {
        public int t_id;
        public int t_month;
        public int t_day;
        public string t_boxicon;
        public string t_openboxicon;
        public string t_award_item;
    }
}
