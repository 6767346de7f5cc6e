// Row of the config table t_skill (Resources/Config/t_skill.txt).
namespace Data.Beans
{
    public class t_skillBean
    {
        public int t_id;
        public int t_skill_type;
        public string t_icon;
        public string t_introduce;
        public string t_explain;
        /// <summary>
        /// Only t_cost_mp is a float; every other number in this row is an int, so fractional
        /// values fit only this field.
        /// </summary>
        public float t_cost_mp;
        public int t_cooldown;
        public int t_SingTime;
        public int t_move_speed;
        public int max_area;
        public int param1;
        public int param2;
    }
}
