/*
 * Drives the main camera: it starts high above the map, tweens down to a follow position when
 * LEVEL_OVER fires, then follows the target each frame. It can also switch a gray screen effect on
 * and off. init has to run before LEVEL_OVER, because EnterBattleState reads the target that init
 * stores.
 */
using UnityEngine;
using DG.Tweening;

public class CameraManager : SingletonBehaviourTemp<CameraManager>
{
    ActorPlayer actor;
    Transform transForm;
    Camera mCamera;           //摄像机
    const   int roaValue = 65;//每个摄像机旋转周期
    Material grayMat;
    bool setGray;

    private int fixedAngle = 55;    
    private int offect_z = 150;
    private int offect_y = 300;
    private int startMaxHight = 1000;
    private int startAngle = 70;
    private int startMoveSpeed = 900;

    BattleCameraEffect cameraEffect;

    public void Awake()
    {
        mCamera =Camera.main;
        // The listener is removed in OnDestroy.
        SingletonTemplate<GED>.Singleton.ED.addListener(EventDefine.LEVEL_OVER, EnterBattleState);
        // These global-config values replace the field defaults, so the defaults apply only if
        // this lookup is skipped.
        fixedAngle = BeanFactory.getGlobalBean(GlobalDefine.CAMERA_OFFECT_ANGLE).t_int_param;
        offect_z = BeanFactory.getGlobalBean(GlobalDefine.CAMERA_OFFECT_Z).t_int_param;
        offect_y = BeanFactory.getGlobalBean(GlobalDefine.CAMERA_OFFECT_Y).t_int_param;
        startMaxHight = BeanFactory.getGlobalBean(GlobalDefine.CAMERA_START_MAX_HIGHT).t_int_param;
        startAngle = BeanFactory.getGlobalBean(GlobalDefine.CAMERA_START_ANGLE_).t_int_param;
        startMoveSpeed = BeanFactory.getGlobalBean(GlobalDefine.CAMERA_START_MOVE_SPEED_).t_int_param;
        
    }

    public void init(Transform tran)
    {
        // With the component disabled, LateUpdate does not move the camera until the entry tween
        // completes.
        enabled = false;
        transForm = tran;
        // The start point is the middle column of the map's last row, at height startMaxHight.
        var pos = MapManager.Singleton.PointToPosition(MapManager.Singleton.mapWidth / 2, MapManager.Singleton.mapHeight - 1);
        mCamera.transform.position = new Vector3(pos.x, startMaxHight,pos.z);
        mCamera.transform.rotation = Quaternion.Euler(startAngle, 0f, 0);
        mCamera.farClipPlane = 3000;
    }

    private void EnterBattleState(BaseEvent e)
    {
        // The follow offset is offect_y up and offect_z back along z, the same one LateUpdate
        // uses.
        Vector3 tmpPos = new Vector3(transForm.position.x, transForm.position.y + offect_y, transForm.position.z - offect_z);
        // Duration scales with distance so the speed stays constant: a 1800-unit gap at
        // startMoveSpeed 900 takes 2 s. Position and rotation share this duration, so they finish
        // together.
        float duration = Vector3.Distance(tmpPos, mCamera.transform.position) / startMoveSpeed;
        var moveTween = mCamera.transform.DOMove(tmpPos, duration,false);
        var rotateTween = mCamera.transform.DORotate(new Vector3(fixedAngle, 0f, 0f), duration);
        moveTween.Play();rotateTween.Play();
        moveTween.OnComplete(() => {
            // Following starts only once the move has arrived, so LateUpdate cannot snap the
            // camera in mid-tween.
            enabled = true;
        });
    }

    public void LateUpdate()
    {
        // When the target goes away, the camera stops following and stays where it is.
        if (transForm == null)
        {
            enabled = false;
            return;
        }

        mCamera.transform.position = new Vector3(transForm.position.x, transForm.position.y + offect_y  ,  transForm.position.z - offect_z);
        mCamera.transform.rotation = Quaternion.Euler(fixedAngle, 0f, 0);

    }

    public void SetGray(GameObject ignore)
    {
        if (cameraEffect == null)
        {
            // The effect component is fetched or added on first use and then cached.
            cameraEffect = mCamera.gameObject.getOrAddComponent<BattleCameraEffect>();
        }
        cameraEffect.enabled = true;
        cameraEffect.SetGray();
    }

    public void ResetGray()
    {
        if (cameraEffect == null)
        {
            cameraEffect = mCamera.gameObject.getOrAddComponent<BattleCameraEffect>();
        }
        // Disabling the component also keeps Unity from calling its OnRenderImage, so no blit pass
        // runs while the effect is off.
        cameraEffect.enabled = false;
        cameraEffect.ResetGray();
    }

    void OnDestroy()
    {
        SingletonTemplate<GED>.Singleton.ED.removeListener(EventDefine.LEVEL_OVER, EnterBattleState);
    }
}
