/*
 * Each test drives a GameRun, which runs the whole client against a local stub server. A null
 * argument gives the stub's default replies, while a JSON fragment keyed by request name adds
 * scripted replies, each given by message type and fields. toLoginScreen and toMainScreen advance
 * the run through startup. After that the tests press buttons by path, read window text and pump
 * frames until the client has answered. They run in the shared "engine" collection, one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using StubServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The account job as a player meets it, against the servers' stand-in: the update check (the packaged files
// extracted), guest login, the server list, character creation and the main screen; a button's sound from
// the extracted files; an account login that the login server refuses.
[Collection("engine")]
public class LoginTests
{
    [Fact]
    public void GuestLoginChoosesServerCreatesCharacterAndReachesMainScreen()
    {
        using (GameRun run = new GameRun(null))
        {
            run.toLoginScreen();
            // The packaged files were extracted into the data path before the update check.
            Assert.True(File.Exists(Path.Combine(GameConfig.DataPath, "mapFiles.txt")));
            run.click("WindowLoginScreen/ins_LoginBtnGroup/btnGuest");
            // Guest login is done once the server list holds the stub's two entries.
            TestSupport.pumpUntil(() => ServiceListManager.Singleton.serviceList != null && ServiceListManager.Singleton.serviceList.Count == 2);

            run.click("WindowLoginScreen/ins_EnterGame/btnServiceList");
            Transform list = run.popup("WindowServerList");
            // The tab is selected by calling its pointer handler directly with no event data.
            list.Find("com_tab/tab3").GetComponent<UGUITab>().OnPointerClick(null);
            List<string> names = TestSupport.shown(list, "mTxtName");
            Assert.Contains("S1", names);
            Assert.Contains("S2", names);
            // The cell for S1 is chosen by its position among the shown names, so it stays correct
            // whatever order the list uses.
            TestSupport.button(list, "mBtnCell", names.IndexOf("S1")).onClick.Invoke();
            // Choosing a server closes the list, and the login screen then shows the chosen name.
            Assert.False(WindowManager.Singleton.isWindowOpen("WindowServerList"));
            Assert.Equal("S1", run.popup("WindowLoginScreen/ins_EnterGame/txtServiceName").GetComponent<Text>().text);

            run.click("WindowLoginScreen/ins_EnterGame/btnEnter");
            // Entering with a fresh guest account leads to character creation rather than straight
            // to the main screen.
            TestSupport.pumpUntil(() => WindowManager.Singleton.isWindowOpen(WinNames.WindowCreateCharacter));
            run.popup("WindowCreateCharacter/inputName").GetComponent<InputField>().text = "Bubble";
            run.click("WindowCreateCharacter/btnSure");
            TestSupport.pumpUntil(() => WindowManager.Singleton.isWindowOpen(WinNames.WindowMainScrene));
            Assert.True(WindowManager.Singleton.isWindowOpen(WinNames.WindowMainScrene));
            // The name typed at creation is what the player info ends up holding.
            Assert.Equal("Bubble", PlayerInfo.Singleton.name);
            Assert.Equal(GameManager.GameState.Main, GameManager.Singleton.CurrentState);
        }
    }

    [Fact]
    public void MallCellClickPlaysItsSoundFromTheExtractedFiles()
    {
        // The scripted mall reply holds one shop, id 0, with item 1 and a surplus of -1.
        using (GameRun run = new GameRun(@"""ReqOpenMall"": [ { ""type"": ""ResMallSoldItems"", ""fields"": { ""mallInfoList"": [
            { ""shopId"": 0, ""itemInfo"": [ { ""itemId"": 1, ""surplus"": -1 } ] } ] } } ]"))
        {
            run.toMainScreen();
            TestSupport.click(UILayer.HUD, "WindowMainScrene/btn_store");
            TestSupport.pumpUntil(() => WindowManager.Singleton.isWindowOpen("WindowMallStore"));
            // Pressing the first mall cell is what triggers the choose sound.
            TestSupport.button(WindowManager.Singleton.getPanel(UILayer.HUD).Find("WindowMallStore"), "btnCell").onClick.Invoke();
            // The choose sound (t_voice 2010, ui_choose) plays from v_ui_choose.unity3d, extracted into the data folder.
            GameObject voice = GameObject.Find("voice_" + UIResConfigType.Sound_Choose);
            Assert.NotNull(voice);
            Assert.Equal("ui_choose", voice.GetComponent<AudioSource>().clip.name);
        }
    }

    [Fact]
    public void RefusedAccountLoginShowsItsTip()
    {
        using (GameRun run = new GameRun(null))
        {
            run.toLoginScreen();
            run.click("WindowLoginScreen/ins_LoginBtnGroup/btnIDLogin");
            run.popup("WindowIDLoginGame/inputID").GetComponent<InputField>().text = "someone";
            run.popup("WindowIDLoginGame/inputPassword").GetComponent<InputField>().text = "secret1";
            run.click("WindowIDLoginGame/btnSure");
            // Language entry 977 is the tip the client shows when the login server refuses the
            // account.
            string tip = BeanFactory.getLanguageContent(977);
            TestSupport.pumpUntil(() => TestSupport.shown(WindowManager.Singleton.getPanel(UILayer.Popup).root, "txtContent").Contains(tip));
            Assert.Contains(tip, TestSupport.shown(WindowManager.Singleton.getPanel(UILayer.Popup).root, "txtContent"));
            // A refused login must stop before character creation.
            Assert.False(WindowManager.Singleton.isWindowOpen(WinNames.WindowCreateCharacter));
        }
    }
}
