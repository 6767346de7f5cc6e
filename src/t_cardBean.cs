// Row of the config table t_card (Resources/Config/t_card.txt).
namespace Data.Beans
{
    public class t_cardBean
    {
        public int t_type;
        public int t_price;
        public int t_day;
        public int t_currency_type;
        public int t_currency;
        public int t_buy_currency_type;
        public int t_buy_currency;
    }
}
