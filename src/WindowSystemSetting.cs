/*
 * Settings window for audio volume, push notifications, joystick and left-hand options, and
 * quitting a robot match. The SystemSetWindow passed as the window parameter decides which
 * controls are visible. The volume sliders and the push toggle take effect immediately. The close
 * button writes the volumes and toggles to PlayerLocalSetting and PlayerPrefs before closing.
 * Quitting sends reqQuitFight, and its result arrives through a binding made in onShow that
 * returns to the PVE window on success.
 */
using System.Collections;
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class WindowSystemSetting : BaseUIWindow
{
    // 关闭
    Button mBtnClose;
    // 音效
    Slider mCom_SoundSlider;
    // 背景音乐
    Slider mCom_BGMSlider;
    // 包厢戏推送
    Toggle mBoxCom_Tog;
    // 触摸固定
    Toggle mTouch_Tog;
    //使用左手
    Toggle com_useLeft;
    //退出游戏
    Button btnQuitGame;
    //系统窗口
    SystemSetWindow type;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnClose = getComponent<Button>(0);
        mCom_SoundSlider = getComponent<Slider>(1);
        mCom_BGMSlider = getComponent<Slider>(2);
        mBoxCom_Tog = getComponent<Toggle>(3);
        mTouch_Tog = getComponent<Toggle>(4);
        btnQuitGame = getComponent<Button>(5);

        // The lookups by name reassign the fields just fetched by index, and com_useLeft is found
        // only by name.
        mBtnClose = getComponent<Button>("btnClose");
        mCom_SoundSlider = getComponent<Slider>("com_SoundSlider");
        mCom_BGMSlider = getComponent<Slider>("com_BGMSlider");
        mBoxCom_Tog = getComponent<Toggle>("com_BoxTog");
        mTouch_Tog = getComponent<Toggle>("com_TouchTog");
        com_useLeft = getComponent<Toggle>("com_useLeft");
        btnQuitGame = getComponent<Button>("btnQuitGame");
    }

    protected override void clearComponents()
    {
        base.clearComponents();

        mBtnClose = null;
        mCom_SoundSlider = null;
        mCom_BGMSlider = null;
        mBoxCom_Tog = null;
        mTouch_Tog = null;
        btnQuitGame = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        // Set before the toggle listener is attached, so this initial sync does not call StopPush
        // or ResumePush.
        mBoxCom_Tog.isOn = !SDKFactory.Get.IsPushStopped();
        addButtonListener(mBtnClose, saveDataToLocal);
        addToggleListener(mBoxCom_Tog, onChooseBoxIsPushService);
        addToggleListener(mTouch_Tog, onChooseTouchIsFix);
        addSliderListener(mCom_BGMSlider, setBgmVoice);
        addSliderListener(mCom_SoundSlider, setSoundVoice);
        addButtonListener(btnQuitGame, onBtnQuitGame);
    }

    protected override void onShow()
    {
        base.onShow();
        // With no parameter, type keeps its value from the previous showing.
        if (mWinParam != null)
        {
            type = (SystemSetWindow)mWinParam;
        }
        mCom_SoundSlider.value = AudioManager.Singleton.otherAudioVolume;
        mCom_BGMSlider.value = AudioManager.Singleton.bgmAudio.volume;
        restoreTogIsOn();
        setWindowState();
        // Binds the quit-fight result to quitRobotGame, which reacts to the server's answer to
        // reqQuitFight.
        this.bindProperty<ResQuitFightRes>(FightService.Singleton.quitFight, quitRobotGame, false);
    }

    void setWindowState()
    {
        // MainScene shows the push, touch and left-hand toggles, Robot shows only the quit button,
        // and the volume sliders show for every type.
        mBoxCom_Tog.gameObject.SetActive(type == SystemSetWindow.MainScene);
        btnQuitGame.gameObject.SetActive(type == SystemSetWindow.Robot);
        mTouch_Tog.gameObject.SetActive(type == SystemSetWindow.MainScene);
        com_useLeft.gameObject.SetActive(type == SystemSetWindow.MainScene);
    }

    void onBtnQuitGame()
    {
        // Quitting is requested only in Robot mode.
        if (type == SystemSetWindow.Robot)
        {
            FightService.Singleton.reqQuitFight();
        }
    }

    void quitRobotGame(ResQuitFightRes res)
    {
        // On failure nothing happens and the window stays open.
        if (res.suc)
        {
            Hashtable table = new Hashtable();
            table.Add("ui", WinNames.WindowPVE);
            GameManager.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, table);
        }
    }

    void setBgmVoice(float value)
    {
        // Applied live; the value is persisted only when the close button saves.
        AudioManager.Singleton.bgmAudio.volume = value;
    }

    void setSoundVoice(float value)
    {
        AudioManager.Singleton.otherAudioVolume = value;
    }

    void restoreTogIsOn()
    {
        bool isPush = true;
        // With no saved value (first launch) push stays on.
        if (!bool.TryParse(PlayerLocalSetting.Singleton.getData("isPush"), out isPush))
            isPush = true;
        mBoxCom_Tog.isOn = isPush;
        // A missing key means off; a stored 1 means on, and any other stored value means off.
        if (!PlayerPrefs.HasKey("fixedJoystick"))
        {
            mTouch_Tog.isOn = false;
        }
        else
        {
            mTouch_Tog.isOn = PlayerPrefs.GetInt("fixedJoystick") == 1;
        }
        if (!PlayerPrefs.HasKey("useLeft"))
        {
            com_useLeft.isOn = false;
        }
        else
        {
            com_useLeft.isOn = PlayerPrefs.GetInt("useLeft") == 1;
        }
    }

    void saveDataToLocal()
    {
        // Volumes and the push flag go to PlayerLocalSetting as strings, and the toggles go to
        // PlayerPrefs as 1 or 0. Save flushes PlayerPrefs before the window closes.
        PlayerLocalSetting.Singleton.setDataToHash("BGMVolume", AudioManager.Singleton.bgmAudio.volume.ToString());
        PlayerLocalSetting.Singleton.setDataToHash("SoundVolume", AudioManager.Singleton.otherAudioVolume.ToString());
        PlayerLocalSetting.Singleton.setDataToHash("isPush", mBoxCom_Tog.isOn.ToString());
        PlayerPrefs.SetInt("fixedJoystick", mTouch_Tog.isOn ? 1 : 0);
        PlayerPrefs.SetInt("useLeft", com_useLeft.isOn ? 1 : 0);
        PlayerPrefs.Save();
        onClose();
    }

    void onChooseBoxIsPushService(bool isOn)
    {
        if (isOn)
        {
            SDKFactory.Get.ResumePush();
        }
        else
        {
            SDKFactory.Get.StopPush();
        }
    }

    void onChooseTouchIsFix(bool isOn)
    {

    }
}
