// Row of the config table t_coinmall (Resources/Config/t_coinmall.txt).
namespace Data.Beans
{
    public class t_coinmallBean
    {
        public int t_id;
        public string t_name;
        public string t_description;
        public string t_item_icon;
        /// <summary>
        /// Both price fields are strings, not numbers, so any arithmetic on them needs parsing
        /// first.
        /// </summary>
        public string t_price;
        public string t_price_discount;
        public int t_payway;
        public int t_status;
    }
}
