// Row of the config table t_signin (Resources/Config/t_signin.txt).
namespace Data.Beans
{
    public class t_signinBean
    {
        public int t_month;
        public int t_day;
        public int t_award_money_type;
        public int t_award_money;
        public string t_award_item;
    }
}
