// Row of the config table t_decorate (Resources/Config/t_decorate.txt).
namespace Data.Beans
{
    public class t_decorateBean
    {
        public int t_id;
        public string t_name;
        public string t_icon;
        public string t_model;
        public string t_model_bg;
        public int t_attributeId;
    }
}
