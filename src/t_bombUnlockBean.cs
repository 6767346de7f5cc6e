// Row of the config table t_bombUnlock (Resources/Config/t_bombUnlock.txt).
namespace Data.Beans
{
    public class t_bombUnlockBean
    {
    }
}
