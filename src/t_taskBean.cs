// Row of the config table t_task (Resources/Config/t_task.txt).
namespace Data.Beans
{
    /// <summary>
    /// Data only, with public writable fields and no checks; unset ints stay 0 and unset strings
    /// stay null.
    /// </summary>
    public class t_taskBean
    {
        public int t_id;
        public int t_mainType;
        public int t_type;
        public int t_showType;
        public int t_index;
        public int t_open_level;
        public int t_finish_param_1;
        public string t_des;
        public string t_taskicon;
        public int t_jump_page;
        public int t_award_exp;
        public int t_award_point;
        public int t_award_money_type;
        public int t_award_money;
        /// <summary>
        /// t_award_item is a string, unlike the int award fields above it, so this class fixes
        /// nothing about its format.
        /// </summary>
        public string t_award_item;
    }
}
