/*
 * Two joystick windows that only position their control from the useLeft PlayerPrefs setting
 * during cacheComponents; their other overrides just call the base. The stick goes on the side
 * opposite the one useLeft marks, so when the battle options sit left the stick sits right.
 */
using Message;
using UnityEngine.UI;
using UnityEngine;



public class WindowJoystick : BaseUIWindow
{
    public WindowJoystick()
    { }

    protected override void cacheComponents()
    {
        base.cacheComponents();

        //摇杆控制
        JoystickConsole joCom = getComponent<JoystickConsole>("ins_Joystick");
        // Without the JoystickConsole component nothing is positioned and the default layout
        // stays.
        if (joCom == null)
        {
            return;
        }

        bool bLeft = false;

        if (PlayerPrefs.HasKey("useLeft"))
        {
            bLeft = PlayerPrefs.GetInt("useLeft") == 1;
        }

        Transform trans = null;
        if (bLeft)
        {
            trans = getComponent<Transform>("obj_Right");
        }
        else
        {
            trans = getComponent<Transform>("obj_Left");
        }
        joCom.SetJoystickPos(trans);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
    }

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();
    }
}

public class WindowJoystickDynamic : BaseUIWindow
{
    public WindowJoystickDynamic()
    { }
    protected override void cacheComponents()
    {
        base.cacheComponents();

        //摇杆控制
        JoytickStaticDynamic joCom = getComponent<JoytickStaticDynamic>("com_Thumb");
        if (joCom == null)
        {
            return;
        }

        bool bLeft = false;

        if (PlayerPrefs.HasKey("useLeft"))
        {
            bLeft = PlayerPrefs.GetInt("useLeft") == 1;
        }
        // Passes the inverse of useLeft, so an unset preference passes true.
        joCom.SetJoystickPos(!bLeft);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
    }

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();
    }
}
