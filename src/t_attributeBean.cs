// Row of the config table t_attribute (Resources/Config/t_attribute.txt).
namespace Data.Beans
{
    /// <summary>
    /// This is a plain data row of int fields with no logic, held by t_attributeContainer for the
    /// table named t_attribute.
    /// </summary>
    public class t_attributeBean
    {
        /// <summary>
        /// Several fields come in pairs, a value and its _max counterpart (t_hp and t_hp_max,
        /// t_popocount and t_popocount_max). Nothing in this class ties one to the other.
        /// </summary>
        public int t_hp;
        public int t_hp_max;
        public int t_mp_base;
        public int t_mp_max;
        public int t_mp_recovery;
        public int t_speed_base;
        public int t_speed_max;
        public int t_popocount;
        public int t_popocount_max;
        public int t_popo_damage_area;
        public int t_popo_damage_area_max;
        public int t_critical_rate;
        public int t_critical_addtion;
        public int t_boom_attack;
        public int t_touch_attack;
        public int t_bomb_defence;
        public int t_touch_defence;
        public int t_bomb_luck;
    }
}
