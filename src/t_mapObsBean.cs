// Row of the config table t_mapObs (Resources/Config/t_mapObs.txt).
namespace Data.Beans
{
    public class t_mapObsBean
    {
        public int resId;
    }
}
