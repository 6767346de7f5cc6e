// Row of the config table t_exchange (Resources/Config/t_exchange.txt).
namespace Data.Beans
{
    /// <summary>
    /// This is a plain data row with no logic. t_exchangeContainer holds it as
    /// BeanContainer&lt;t_exchangeBean&gt; for the table named t_exchange.
    /// </summary>
    public class t_exchangeBean
    {
        public string t_name;
        public int t_main_type;
        public int t_item_id;
        public string t_item_icon;
        public string t_bg_icon;
        public string t_icon_title;
        public int t_item_exchang_id;
        public int t_exchange_count;
        public int t_item_discount;
    }
}
