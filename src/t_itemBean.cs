// Row of the config table t_item (Resources/Config/t_item.txt).
namespace Data.Beans
{
    /// <summary>
    /// This is a plain data row with no logic. t_itemContainer holds it as
    /// BeanContainer&lt;t_itemBean&gt; for the table named t_item.
    /// </summary>
    public class t_itemBean
    {
        public int t_id;
        public string t_name;
        public int t_type;
        public string t_icon;
        public string t_bg_icon;
        public string t_tip_icon;
        public string t_desc;
        public int t_params1;
        public int t_sell_type;
        public int t_sell_price;
    }
}
