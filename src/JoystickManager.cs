/*
 * Holds the current move vector, which DirJoysticManager.SetDirection writes here. Init reads the
 * "fixedJoystick" preference, where 1 means fixed, and opens the matching window through
 * DirJoysticManager.Init. OtherConsole lets another input source set a direction and switch the
 * player to Move directly; turning it off resets the vector to zero.
 */
using UnityEngine;

public class JoystickManager : SingletonTemplate<JoystickManager>
{
    public JoystickManager()
    {
    }

    Vector3 moveDirection;

    bool IsFixedJoystick = true;

    public Vector3 MoveDirection
    {
        get { return moveDirection; }
    }

    public void Init()
    {
        // On first run the preference is written as 0 and saved, so the dynamic joystick is the
        // default and later runs read the stored value.
        if (!PlayerPrefs.HasKey("fixedJoystick"))
        {
            IsFixedJoystick = false;
            PlayerPrefs.SetInt("fixedJoystick", 0);
            PlayerPrefs.Save();
        }
        else
        {
            IsFixedJoystick = PlayerPrefs.GetInt("fixedJoystick") == 1;
        }

        if (IsFixedJoystick)
        {
            SingletonTemplate<DirJoysticManager>.Singleton.Init(true);
        }
        else
        {
            SingletonTemplate<DirJoysticManager>.Singleton.Init(false);
        }
    }

    /// <summary>
    /// Destroying this manager also destroys the DirJoysticManager singleton.
    /// </summary>
    public override void Destroy()
    {
        base.Destroy();
        SingletonTemplate<DirJoysticManager>.Singleton.Destroy();
    }

    public void update()
    {
        if (otherConsole)
            return;

    }


    /// <summary>
    /// Set by OtherConsole; update returns early while it is set.
    /// </summary>
    bool otherConsole;
    JoystickDirection curDir;
    JoystickDirection lastDir;
    ActorPlayer mPlayer;

    /// <summary>
    /// The vector is stored exactly as given, already inverted for a confused player by
    /// DirJoysticManager.
    /// </summary>
    public void SetDirection(Vector3 dir)
    {
        moveDirection = dir;

    }

    /// <summary>
    /// Fetches the main player on first use, then switches it to Move only if it has a shown object
    /// and can move.
    /// </summary>
    void Move()
    {
        if (mPlayer == null)
        {
            mPlayer = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
        }

        if (mPlayer == null || mPlayer.getShowObj == null || !mPlayer.isCanMove())
            return;

        if (mPlayer.getCurrentState() != ActorState.Move)
        {
            mPlayer.changeState(ActorState.Move);
        }
    }

    public void OtherConsole(JoystickDirection dir, bool console)
    {
        otherConsole = console;
        if (!console)
        {
            moveDirection = Vector3.zero;
            return;
        }

        // This starting value is replaced in every listed case. Center or any other value leaves
        // moveDirection unchanged and does not call Move, though otherConsole is already set.
        Vector3 _dir = new Vector3(0f, 0f, 1f);
        switch (dir)
        {
            case JoystickDirection.Left:
                _dir = new Vector3(-1f, 0f, 0f);
                moveDirection = _dir;
                Move();
                break;
            case JoystickDirection.Right:
                _dir = new Vector3(1f, 0f, 0f);
                moveDirection = _dir;
                Move();
                break;
            case JoystickDirection.Up:
                _dir = new Vector3(0f, 0f, -1f);
                moveDirection = _dir;
                Move();
                break;
            case JoystickDirection.Down:
                _dir = new Vector3(0f, 0f, 1f);
                moveDirection = _dir;
                Move();
                break;
        }
    }
}
