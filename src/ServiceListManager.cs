/*
 * Holds the server list and chooses which server the login screen shows, along with its display
 * name and state sprite. setServiceList stores and sorts the list; getLoginedServiceId loads the
 * last used id from PlayerLocalSetting; getLoginShowService then picks an entry into the
 * LoginShowService property, which the name and sprite getters read. getCurServiceIp looks up the
 * server matching the player's current service id.
 */
using System.Collections;
using System.Collections.Generic;

public class ServiceListManager : SingletonTemplate<ServiceListManager> {
    /// <summary>
    /// Filled only by getLoginedServiceId. getLoginShowService reads it, so that call should come
    /// first.
    /// </summary>
    public string lastServiceID;
    public List<Hashtable> serviceList = null;
    public XProperty<Hashtable> LoginShowService = new XProperty<Hashtable>(null);

    /// <summary>
    /// Only persists the id. The lastServiceID field is not updated until getLoginedServiceId runs
    /// again.
    /// </summary>
    public void setLastServiceID(string id) {
        SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("lastServiceID", id);
    }

    public void getLoginedServiceId() {
        lastServiceID = SingletonTemplate<PlayerLocalSetting>.Singleton.getData("lastServiceID");
    }

    /// <summary>
    /// States 2 and 4 map to the same sprite, and any state outside 0–4 falls back to the state-0
    /// sprite.
    /// </summary>
    public string getServiceStateImgName(int state) {
        switch (state)
        {
            case 0:
                return "atlas_login;fwq_wh";
            case 1:
                return "atlas_login;fwq_lc";
            case 2:
                return "atlas_login;fwq_hb";
            case 3:
                return "atlas_login;fwq_bm";
            case 4:
                return "atlas_login;fwq_hb";
            default:
                return "atlas_login;fwq_wh";
        }
    }

    /// <summary>
    /// With no stored id, this shows the first BuJiu server in sorted order, or serviceList[0] if
    /// none is BuJiu. With a stored id that matches nothing, the property is left unchanged. An
    /// empty list sets nothing.
    /// </summary>
    public void getLoginShowService() {
        if (lastServiceID.isNullOrEmpty()) {
            //lastServiceID为空，展示第一个状态为BuJiu的服务器，没有则展示serviceList[0]
            for (int i = 0; i < serviceList.Count; i++)
            {
                if (serviceList[i].HashToInt("serviceState")==(int)EServiceState.BuJiu)
                {
                    LoginShowService.setProperty(serviceList[i]);
                    break;
                }
                else
                if (i == (serviceList.Count - 1))
                {
                    LoginShowService.setProperty(serviceList[0]);
                    break;
                }
            }

        }
        else {
            //lastServiceID不为空查找siviceList
            foreach (Hashtable server in serviceList)
            {
                if (server.HashToString("id")==lastServiceID)
                {
                    LoginShowService.setProperty(server);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Copies the array into a new list and sorts it.
    /// </summary>
    public void setServiceList(Hashtable[] list) {
        serviceList = new List<Hashtable>(list);
        serviceList.Sort(sortService);
    }

    /// <summary>
    /// Orders by descending numeric id: the entry with the smaller id returns 1 and goes after. For
    /// ids 3, 7, 5 the sorted order is 7, 5, 3, so serviceList[0] is the highest id.
    /// </summary>
    private int sortService(Hashtable hash1, Hashtable hash2){
        if (hash1.HashToInt("id") < hash2.HashToInt("id"))
        {
            return 1;
        }
        return -1;
    }

    /// <summary>
    /// BuJiu servers get language entry 1039 appended to their name. Other states show the bare
    /// name.
    /// </summary>
    private string getLastServiceName(Hashtable serviceData) {
        if (serviceData.HashToInt("serviceState")==(int)EServiceState.BuJiu)
        {
            return serviceData.HashToString("name") + BeanFactory.getLanguageContent(1039);
        }
        else {
            return serviceData.HashToString("name");
        }
    }

    /// <summary>
    /// When no server has been chosen, language entry 1040 is returned in place of a name.
    /// </summary>
    public string getLoginShowServiceName() {
        if (LoginShowService.getProperty()==null)
        {
            return BeanFactory.getLanguageContent(1040);
        }
        else {
            return getLastServiceName(LoginShowService.getProperty());
        }
    }

    public string getLoginShowServiceStateImgName() {
        if (LoginShowService.getProperty() == null)
        {
            return "atlas_login;fwq_wh";
        }
        else
        {
            return getServiceStateImgName(LoginShowService.getProperty().HashToInt("serviceState"));
        }
    }

    /// <summary>
    /// Compares the numeric "id" against PlayerInfo.curServiceId and returns an empty string when
    /// no entry matches.
    /// </summary>
    public string getCurServiceIp() {
        foreach (Hashtable server in serviceList)
        {
            if (server.HashToInt("id") == SingletonTemplate<PlayerInfo>.Singleton.curServiceId)
            {
                return server.HashToString("ip");
            }
        }
        return string.Empty;
    }

}
