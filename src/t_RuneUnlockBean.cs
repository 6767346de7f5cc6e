// Row of the config table t_RuneUnlock (Resources/Config/t_RuneUnlock.txt).
namespace Data.Beans
{
    public class t_RuneUnlockBean
    {
        public int id;
        public int type;
        public int unLockLevel;
        public int moneyType;
        public int money;
    }
}
