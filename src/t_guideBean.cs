// Row of the config table t_guide (Resources/Config/t_guide.txt).
namespace Data.Beans
{
    /// <summary>
    /// This is a plain data row with no logic, held by t_guideContainer for the table named
    /// t_guide. t_disableOther, t_showMask, t_disableAll and t_clickSkip are ints, not bools.
    /// </summary>
    public class t_guideBean
    {
        public int t_step;
        public int t_type;
        public string t_param;
        public int t_time;
        public int t_disableOther;
        public int t_showMask;
        public int t_disableAll;
        public string t_dialoguet;
        public int dialogueDir;
        public int t_clickSkip;
        public string t_arrowPoint;
        public int t_arrowDir;
        public string t_mapPoint;
    }
}
