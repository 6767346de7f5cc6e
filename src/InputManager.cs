/*
 * Turns joystick input into movement for the main player. initialize fetches the player, restores
 * the saved control mode, opens the dynamic joystick window and re-enables the stick. update is
 * meant to run each frame: it reads the vector given to setVirtualJoyStickerInput, converts it to
 * a world XZ direction in MoveDirection, and switches the player between Move and Idle.
 * pauseControll and resumeControll switch between the blocking JinZhi mode and the saved mode.
 * Only the two joystick modes are written to PlayerLocalSetting.
 */
using System;
using UnityEngine;


public class InputManager : SingletonTemplate<InputManager>
{
    public enum ControlMode
    {
        JoyStickFreeMode = 0, //遥杆自由模式
        JoyStickFixedMode, //遥杆固定模式
        Keyboard, // 键盘模式
        JinZhi, // 对操作不进行任何响应
    }

    private ControlMode mInputMode = ControlMode.JoyStickFreeMode;


    public ControlMode InputMode
    {
        get
        {
            return mInputMode;
        }
        // Only the two joystick modes are saved under "ControllType". Setting Keyboard or JinZhi
        // changes the mode in memory only, so pauseControll does not overwrite the player's saved
        // choice.
        set
        {
            mInputMode = value;

            if (InputMode == ControlMode.JoyStickFreeMode)
                SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("ControllType", ((int)InputMode).ToString());
            else if (InputMode == ControlMode.JoyStickFixedMode)
                SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("ControllType", ((int)InputMode).ToString());
        }
    }

   public ControlMode InputModeInFile
   {
       get
       {
           // An empty setting is first filled with "0" (JoyStickFreeMode), so a first run reads
           // free mode. A non-numeric stored value makes int.Parse throw.
           if(SingletonTemplate<PlayerLocalSetting>.Singleton.getData("ControllType").isNullOrEmpty())
           SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("ControllType", ((int)ControlMode.JoyStickFreeMode).ToString());
           int type = int.Parse(SingletonTemplate<PlayerLocalSetting>.Singleton.getData("ControllType"));
           return (ControlMode)type;
       }
   }


    /// <summary>
    /// 宽修正比
    /// </summary>
    public float WidthFixedPrecent = 0.3f;

    /// <summary>
    /// 高修正比
    /// </summary>
    public float HeighFixedPrecent = 0.4f;

    /// <summary>
    /// 英雄对象
    /// </summary>
    private ActorPlayer mPlayer = null;

    /// <summary>
    /// 方向向量
    /// </summary>
    private Vector3 mDirection = Vector3.zero;

    /// <summary>
    /// 角度
    /// </summary>
    private float mAngleRad = 0f;


    /// <summary>
    /// 命中特效
    /// </summary>
    GameObject mHitEffect = null;


    Vector2 mVirtualJoyStickerInput = Vector2.zero;

    /// <summary>
    /// 遥感控件
    /// </summary>
    public ETCJoystick joyStick;
    /// <summary>
    /// 方向向量
    /// </summary>
    public Vector3 MoveDirection
    {
        get
        {
            return mDirection;
        }
    }


    /// <summary>
    /// 初始化输入管理
    /// </summary>
    public void initialize()
    {
        // The player must be fetched here before update runs, because physicalJoySticker reads its
        // state without a null check.
        mPlayer = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
        InputMode = InputModeInFile;
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowJoystickDynamic))
        {
            SingletonTemplate<WindowManager>.Singleton.openRoot(WinNames.WindowJoystickDynamic);
        }
        resumeControll();
    }

    public void update()
    {
        physicalJoySticker();
    }


    /// <summary>
    /// 暂停输入响应
    /// </summary>
    public void pauseControll()
    {
        // Returns early when already paused.
        if (InputMode == ControlMode.JinZhi) return;

        InputMode = ControlMode.JinZhi;
        joyStickToggle(false);
    }

    /// <summary>
    /// 恢复输入响应
    /// </summary>
    public void resumeControll()
    {
        // Restores the saved mode and always forces the stick to the dynamic type, whatever mode
        // was restored.
        InputMode = InputModeInFile;
        joyStickToggle(true);
        joyStickMode(ETCJoystick.JoystickType.Dynamic);
    }

    public void joyStickToggle(bool flag)
    {
        if (joyStick != null)
        {
            // Turning the stick off also hides it. Turning it on leaves visibility as it is.
            if (!flag)
            {
                joyStick.visible = false;
            }
            if (joyStick.activated != flag)
            {
                joyStick.activated = flag;
            }
        }
        else
        {
            Logger.err("joyStickToggle ETCJoystick is null");
        }
    }

    public void joyStickMode(ETCJoystick.JoystickType type)
    {
        if (joyStick != null)
        {
            joyStick.joystickType = type;
            if (type == ETCJoystick.JoystickType.Static)
            {
                joyStick.visible = true;
                joyStick.anchorOffet = new Vector2(100f, 100f);
            }
            else
            {
                joyStick.anchor = ETCBase.RectAnchor.Center;
            }
        }
        else
        {
            Logger.err("joyStickToggle ETCJoystick is null");
        }
    }

    void physicalJoySticker()
    {
        // No movement is processed while input is blocked or the player is dead, floating or hurt.
        // In those states mDirection keeps its last value.
        if (InputMode == ControlMode.JinZhi || mPlayer.getCurrentState() == ActorState.Dead ||
            mPlayer.getCurrentState() == ActorState.Floating || mPlayer.getCurrentState() == ActorState.Hurt)
            return;

        {
            Vector2 vec2 = mVirtualJoyStickerInput;
            if (vec2 == Vector2.zero)
            {
                // A zero vector only clears the direction. Unlike virtualJoySticker, it does not
                // call Idel here, so the player's state is left unchanged.
                mAngleRad = 0f;
                mDirection = Vector3.zero;
            }
            else
            {
                // Measures the clockwise angle from up. Vector2.Angle returns 0 to 180, so a
                // left-pointing input is mirrored to 360 minus that. (1,0) gives 90 degrees and
                // direction (1,0,0). (-1,0) gives 270 degrees and (-1,0,0).
                if (vec2.x >= 0)
                {
                    mAngleRad = Vector2.Angle(Vector2.up, vec2) * Mathf.Deg2Rad;
                }
                else
                {
                    mAngleRad = (360 - Vector2.Angle(Vector2.up, vec2)) * Mathf.Deg2Rad;
                }
                mDirection = new Vector3(Mathf.Sin(mAngleRad), 0, Mathf.Cos(mAngleRad));
                mDirection.y = 0;
                mDirection.Normalize();

                if (mDirection != Vector3.zero)
                {
                    Move();
                }
                else
                {
                    Idel();
                }
            }
        } 
    }


    public void setVirtualJoyStickerInput(Vector2 vec2)
    {
        mVirtualJoyStickerInput = vec2;
    }

    void virtualJoySticker()
    {
        if (InputMode == ControlMode.JinZhi) return;

        // Skips when the Unity Horizontal or Vertical axis is non-zero, so those axes take
        // priority over the virtual stick.
        if (Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0) return;
        {

            Vector2 vec2 = mVirtualJoyStickerInput.normalized;
            if (vec2 == Vector2.zero)
            {
                mAngleRad = 0f;
            }
            else
            {
                //计算遥杆当前角度
                mAngleRad = vec2.x >= 0 ? Vector2.Angle(Vector2.up, vec2) : (360 - Vector2.Angle(Vector2.up, vec2));
                mAngleRad = mAngleRad * Mathf.Deg2Rad;

                if (Camera.main != null)
                {
                    // Unlike physicalJoySticker, this path rotates the direction by the main
                    // camera's transform, so up on the stick means away from the camera. If there
                    // is no main camera, mDirection keeps its previous value.
                    mDirection = Camera.main.transform.TransformDirection(new Vector3(
                  Mathf.Sin(mAngleRad), 0, Mathf.Cos(mAngleRad)));
                }
                mDirection.y = 0;
                mDirection.Normalize();
                if (mDirection != Vector3.zero && mPlayer.getCurrentState() != ActorState.Move)
                {
                    mPlayer.changeState(ActorState.Move, mDirection);
                }
            }

        }
    }

    void Move()
    {
        // Changes state only when the player is not already moving, so holding the stick does not
        // restart Move every frame.
        if (mPlayer.getCurrentState() != ActorState.Move)
        {
            mPlayer.changeState(ActorState.Move, null);
        }
    }

    void Idel()
    {
        if (mPlayer.getCurrentState() != ActorState.Idle)
        {
            mPlayer.changeState(ActorState.Idle, null);
        }
    }

}
