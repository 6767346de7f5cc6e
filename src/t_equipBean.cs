// Row of the config table t_equip (Resources/Config/t_equip.txt).
namespace Data.Beans
{
    public class t_equipBean
    {
    }
}
