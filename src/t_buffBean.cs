// Row of the config table t_buff (Resources/Config/t_buff.txt).
namespace Data.Beans
{
    public class t_buffBean
    {
        public int t_id;
        public int t_buff_type_code;
        public int t_buff_time;
        public int t_buff_effectId;
    }
}
