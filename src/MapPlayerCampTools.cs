/*
 * Gives each camp on a map an HP-bar sprite name, a score background and a name color, and maps
 * each role id to its camp's setting. SetAllCamp rebuilds both dictionaries. The local player's
 * camp takes slot 0, and other camps take slots from 1 upward in the order they first appear.
 * Players in the same camp share one setting object. SetSingleCamp registers one more role later,
 * and the lookups return an empty string or white for unknown ids.
 */
using UnityEngine;
using System.Collections.Generic;
using Message;

public class MapPlayerCampTools : SingletonTemplate<MapPlayerCampTools>
{
    public class CampUISetting
    {
        public int camp;
        public string uiHpName;
        public string uiScoreBg;
        public Color nameColor;
        public CampUISetting(int camp, string uiHpName, string uiScoreBg, Color c)
        {
            this.camp = camp;
            this.uiHpName = uiHpName;
            this.uiScoreBg = uiScoreBg;
            this.nameColor = c;
        }
    }

    private Dictionary<long, CampUISetting> playerCampDatas = null;
    private Dictionary<int, CampUISetting> campDatas = null;
    private const string selftUiHpName = "zd-xt01";
    /// <summary>
    /// A slot index picks the same position in the HP name, score background and color arrays.
    /// </summary>
    private string[] uiHpNames = new string[]{ "zd-xt02", "zd-xt03", "zd-xt04", "zd-xt05", "zd-xt06", "zd-xt07" };
    private string[] uiScoreBgs = new string[] { "zd-jdt01", "zd-jdt02", "zd-jdt03", "zd-jdt04", "zd-jdt05", "zd-jdt06" };
    private Color[] uiNameColor = new Color[]{new Color(0.3568628f, 0.7921569f, 0.5607843f, 1),new Color(0.7294118f, 0.9058824f, 0.9803922f, 1),
        new Color(0.9882353f, 0.2980392f, 0.282353f, 1f),new Color(0.9215686f, 0.3921569f, 1, 1),new Color(0.972549f, 0.6431373f, 0.1254902f, 1),
        new Color(0.3490196f, 0.9607843f, 1, 1), new Color(0.9882353f, 0.8117647f, 0.3803922f, 1)};
    private int campCount = 0;
    public int selfCamp{ get; private set;}

    public void SetAllCamp(List<MapRole> mapObsRoleInfo)
    {
        playerCampDatas = new Dictionary<long, CampUISetting>();
        campDatas = new Dictionary<int, CampUISetting>();
        int selfCamp = 0;
        long myselfId = SingletonTemplate<PlayerInfo>.Singleton.roleId;
        foreach (var role in mapObsRoleInfo)
        {
            // If the local player is not in the list, selfCamp stays 0 and no slot-0 entry is
            // made.
            if (role.roleId == myselfId)
            {
                selfCamp = role.camp;
                CampUISetting data = new CampUISetting(selfCamp, uiHpNames[0], uiScoreBgs[0], uiNameColor[0]);
                campDatas.Add(selfCamp, data);
                playerCampDatas.Add(role.roleId, data);
                break;
            }
        }

        // campCount is the next free slot, and SetSingleCamp continues from it.
        campCount = 1;
        this.selfCamp = selfCamp;
        foreach (var role in mapObsRoleInfo)
        {
            if (myselfId == role.roleId)
                continue;
            int camp = role.camp;
            CampUISetting data = null;
            if (!campDatas.TryGetValue(camp, out data))
            {
                // Slots wrap from the end back to 1. With six HP names, the first five other camps
                // take slots 1 to 5 and the sixth reuses slot 1's look.
                if (campCount >= uiHpNames.Length)
                    campCount = 1;
                data = new CampUISetting(camp, uiHpNames[campCount], uiScoreBgs[campCount], uiNameColor[campCount]);
                campCount++;
                campDatas.Add(camp, data);
            }
            // Dictionary.Add throws if the same roleId appears twice in the list.
            playerCampDatas.Add(role.roleId, data);
        }
    }

    /// <summary>
    /// Requires SetAllCamp to have run first, since campDatas is null until then. On overflow this
    /// wraps to 1, as SetAllCamp does.
    /// </summary>
    public void SetSingleCamp(MapRole role )
    {
        int camp = role.camp;
        CampUISetting data = null;
        if (!campDatas.TryGetValue(camp, out data))
        {
            if (campCount >= uiHpNames.Length)
                campCount = 1;
            data = new CampUISetting(camp, uiHpNames[campCount], uiScoreBgs[campCount], uiNameColor[campCount]);
            campDatas.Add(camp, data);
            campCount++;
        }
        // This throws if the role was already registered, for example by SetAllCamp.
        playerCampDatas.Add(role.roleId, data);
    }

    /// <summary>
    /// Throws if SetAllCamp has not run yet, because campDatas is still null.
    /// </summary>
    public string GetCampScoreUIName(int camp)
    {
        CampUISetting data = null;
        if (campDatas.TryGetValue(camp, out data))
            return data.uiScoreBg;
        return string.Empty;
    }

    public string GetCampHpUIName(long roleId)
    {
        // The local player always gets the dedicated own-HP sprite, whatever its camp slot.
        if (roleId == SingletonTemplate<PlayerInfo>.Singleton.roleId)
            return selftUiHpName;
        CampUISetting data = null;
        if (playerCampDatas.TryGetValue(roleId, out data))
            return data.uiHpName;
        return string.Empty;
    }

    public Color GetCampNameColor(long roleId)
    {
        CampUISetting data = null;
        if (playerCampDatas.TryGetValue(roleId, out data))
            return data.nameColor;
        // Unknown roles get opaque white.
        return new Color(1,1,1,1);
    }
}
