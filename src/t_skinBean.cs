// Row of the config table t_skin (Resources/Config/t_skin.txt).
namespace Data.Beans
{
    /// <summary>
    /// Data only, with no checks: a string field left unset stays null and an int id left unset
    /// stays 0.
    /// </summary>
    public class t_skinBean
    {
        public string t_bg_icon;
        public string t_name;
        public int t_heroId;
        public string t_avatar;
        public string t_model;
        public int t_animId;
        public int t_readyAnimId;
        public int t_showAnimId;
        public int t_winAnimId;
        public int t_loseAnimid;
        public int t_attributeId;
    }
}
