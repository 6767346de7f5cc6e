// Row of the config table t_rune (Resources/Config/t_rune.txt).
namespace Data.Beans
{
    /// <summary>
    /// Data only, without methods or checks: every field is public and writable, and one left unset
    /// stays 0 or null.
    /// </summary>
    public class t_runeBean
    {
        public string t_desc;
        public int t_id;
        public string t_name;
        public int t_level;
        public int t_type;
        public int t_porperty;
        public string t_icon1;
        public string t_icon2;
        public int t_sell_price;
        public int t_mallId;
    }
}
