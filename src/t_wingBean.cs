// Row of the config table t_wing (Resources/Config/t_wing.txt).
namespace Data.Beans
{
    public class t_wingBean
    {
        public int t_id;
        public string t_name;
        public string t_icon;
        public string t_model;
        public int t_attributeId;
    }
}
