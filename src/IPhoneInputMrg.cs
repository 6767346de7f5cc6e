/*
 * Checks the Android back key once per frame, from GameManager.Update, and asks QuickManager to
 * exit the game when it is pressed.
 */
using UnityEngine;

public class IPhoneInputMrg : SingletonTemplate<IPhoneInputMrg>
{
    public void update()
    {
        addListrenAndroidBackInput();   
    }

    void addListrenAndroidBackInput()
    {
        if (Application.platform != RuntimePlatform.Android) return;
        // Unity reports the Android back button as KeyCode.Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SingletonBehaviour<QuickManager>.Singleton.reqExitGame();
            return;
        }
    }  
}
