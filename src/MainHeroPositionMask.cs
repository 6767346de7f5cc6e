/*
 * Moves maskPanel on the minimap to the centre of the map cell the main player stands in, and
 * updates only when that cell changes. If no main player exists at Start, the component disables
 * itself.
 */
using UnityEngine;


//小地图主角走到当前地图单位方格中心显示
public class MainHeroPositionMask : MonoBehaviour
{

    ActorBase mainHeroActor;
    int temp_x = -1, temp_z = -1;
    public Transform maskPanel;


    void Start()
    {
        mainHeroActor = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
        if (mainHeroActor == null)
        {

            Debug.LogError("MainHeroPositionMask:找不到主玩家");
            this.enabled = false;
            this.gameObject.SetActive(false);
            return;
        }
        this.transform.position = Vector3.zero;
    }


    void SetMask(Vector3 pos)
    {

        maskPanel.position = pos;
    }

    void Update()
    {
        Vector3 mainheroV3 = mainHeroActor.TransformExt.position;
        // Casts truncate toward zero and z is negated: with unit 2 and position (5.3, _, -7.9), x
        // is 2 and z is 3.
        int x = (int)(mainheroV3.x / SingletonTemplate<MapManager>.Singleton.unit);
        int z = -(int)(mainheroV3.z / SingletonTemplate<MapManager>.Singleton.unit);
        if (temp_x == x && temp_z == z)
            return;

        temp_x = x;
        temp_z = z;
        Vector3 v = SingletonTemplate<MapManager>.Singleton.PointToPosition(x, z);
        SetMask(v);
    }
}
