// Row of the config table t_resources (Resources/Config/t_resources.txt).
namespace Data.Beans
{
    public class t_resourcesBean
    {
        public string t_name;
    }
}
