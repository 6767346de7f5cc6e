/*
 * Notice window with a single confirm button that closes it. When it closes with the toggle on, it
 * writes the current day of the month to PlayerPrefs under the key gameNotify and saves
 * immediately.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WindowGameNotify : BaseUIWindow
{
    Toggle com_Toggle;

    public WindowGameNotify()
    {

    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        com_Toggle = getComponent<Toggle>("com_Toggle");
    }

    protected override void clearComponents()
    {
        base.clearComponents();

    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btnSure",delegate {
            this.onClose();
        });
    }

    protected override void onShow()
    {
        base.onShow();
    }

    public override void onClose()
    {
        base.onClose();
        if(com_Toggle.isOn)
        {
            // Only the day of the month is stored, so closing on the 7th of any month stores 7.
            int day = DateTime.Now.Day;
            PlayerPrefs.SetInt("gameNotify", day);
            PlayerPrefs.Save();
        }
    }
}
