// Row of the config table t_newuersignin (Resources/Config/t_newuersignin.txt).
namespace Data.Beans
{
    public class t_newuersigninBean
    {
        public int t_award_money_type;
        public int t_award_money;
        public string t_award_item;
    }
}
