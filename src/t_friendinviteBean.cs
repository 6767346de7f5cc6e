// Row of the config table t_friendinvite (Resources/Config/t_friendinvite.txt).
namespace Data.Beans
{
    public class t_friendinviteBean
    {
        public int t_id;
        public int t_type;
        public int t_parm;
        public string t_title;
        public int t_award_money_type;
        public int t_award_money;
        public string t_award_item;
    }
}
