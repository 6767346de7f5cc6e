// Row of the config table t_mall (Resources/Config/t_mall.txt).
namespace Data.Beans
{
    /// <summary>
    /// This is a plain data row with no logic, held by t_mallContainer. Each price field has a
    /// discount counterpart beside it.
    /// </summary>
    public class t_mallBean
    {
        public string t_name;
        public int t_main_type;
        /// <summary>
        /// It holds one of the g_mall_item_type values, 1 to 4: HERO, HERO_SKIN, DECORT and WING.
        /// </summary>
        public int t_item_type;
        public int t_item_id;
        public string t_item_icon;
        public string t_bg_icon;
        public string t_icon_title;
        public int t_price_gold;
        public int t_price_discount_gold;
        public int t_price_rmb;
        public int t_price_discount_rmb;
        public int t_price_jew;
        public int t_price_discount_jew;
        public int t_price_rune;
        public int t_price_discount_rune;
    }
}
