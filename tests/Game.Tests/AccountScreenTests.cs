/*
 * Starts the game from a fresh GameManager against a StubServers instance whose HTTP routes come
 * from a parsed script, runs frames until a window or condition appears, then presses buttons and
 * fills fields and checks windows, tip texts, files under GameConfig.DataPath and the server names
 * shown. The start helper must run first in each case, since it resets shared state and points
 * TestProxy at the stub's port. The servers helper always answers version.txt and files.txt and
 * appends any further routes. A second start with again set to true reuses the same install, which
 * is how the restart cases see what the first run stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using StubServer;
using UnityEngine;
using Xunit;

// The update (its refusals of listed files) and account screens, from the start (GameManager) against the servers' stand-in.
public class AccountScreenTests
{
    /// <summary>
    /// Views are found by their full path under this popup panel; view gives null when the object
    /// is missing, so `view(...) != null` also serves as a pumping condition.
    /// </summary>
    const string Popup = "_Global_UI_Root/GlobalCanvas/PanelPopup/";

    // Starts the game as the player does, against `servers`, and runs frames until `done`. A new user starts
    // with a new data folder (no stored login, no last server); `again` starts the same install again.
    static void start(StubServers servers, Func<bool> done, bool again = false)
    {
        // The reset runs before the proxy address is set and the GameManager is added, so the new
        // GameManager starts from the reset state.
        TestSupport.reset(again);
        // The address uses the HttpPort that the running stub reports, because the script asks for
        // port 0 rather than a fixed port.
        TestProxy.Address = new Uri("http://127.0.0.1:" + servers.HttpPort + "/");
        new GameObject("GameManager").AddComponent<GameManager>();
        // Callers assert their condition again after start returns, because reaching the frame cap
        // is not relied on to fail the test.
        TestSupport.pumpUntil(done, 10000);
    }

    // `files`: the entries of the server's file list.
    static StubServers servers(string version, string http, string files = "")
    {
        // The version string becomes the whole body of version.txt and `files` becomes the items
        // of fileList, while `http` is spliced in raw after the files.txt route and so must begin
        // with a comma, e.g. servers("0.1.1", "") serves only these two routes.
        StubServers s = new StubServers(Script.Parse(@"{ ""httpPort"": 0, ""tcpPort"": 0, ""udpPort"": 0, ""http"": {
            ""/ResServer/download?file=Check/StreamingAssets/version.txt"": """ + version + @""",
            ""/ResServer/download?file=Check/StreamingAssets/files.txt"": { ""fileList"": [" + files + "] } " + http + " } }"));
        // The stub is started before it is returned, so HttpPort already holds the real port when
        // start builds the proxy address.
        s.Start();
        return s;
    }

    static bool loginOpen()
    {
        // Serves as the end condition of the update, since the login window opens only after the
        // update check passes.
        return WindowManager.Singleton.isWindowOpen(WinNames.WindowLogin);
    }

    static Transform view(string path)
    {
        GameObject go = GameObject.Find(Popup + path);
        return go == null ? null : go.transform;
    }

    static List<string> tips()
    {
        // Collects the texts of every object named txtContent under the global UI root; an empty
        // list means no tip is shown.
        return TestSupport.shown(GameObject.Find("_Global_UI_Root").transform, "txtContent");
    }

    [Fact]
    public void VersionCallingForNewPackageShowsVersionTips()
    {
        // The other cases answer 0.1.1 and reach the login; answering 0.2.0 stops the start at the
        // version tips window while the state is still UpdateRes.
        using (StubServers s = servers("0.2.0", ""))
        {
            start(s, () => UnityEngine.Object.FindObjectOfType<WindowVersionTips>() != null);
            Assert.NotNull(UnityEngine.Object.FindObjectOfType<WindowVersionTips>());
            Assert.Equal(GameManager.GameState.UpdateRes, GameManager.Singleton.CurrentState);
        }
    }

    [Fact]
    public void UpdateRefusesACorruptFileAndANameOutOfTheDataFolder()
    {
        // Every listed file downloads as "body" (its URL's query is not listed, so the path answers); the list's
        // md5 of bad.txt does not match it, that of ../out.txt does.
        string md5 = Tools.getMd5("body");
        // Each size of 4 is the length of "body", so only the md5 differs between the two entries.
        using (StubServers s = servers("0.1.1", @", ""/ResServer/download"": ""body"" ",
            @"{ ""filename"": ""bad.txt"", ""md5"": ""0"", ""size"": 4 }, { ""filename"": ""../out.txt"", ""md5"": """ + md5 + @""", ""size"": 4 }"))
        {
            List<string> errors = new List<string>();
            // Collects only Error-level messages, and the handler is removed in finally so that a
            // failing start does not leave it attached for later tests.
            Application.LogCallback log = (text, stack, type) => { if (type == LogType.Error) errors.Add(text); };
            Application.logMessageReceived += log;
            try { start(s, loginOpen); }
            finally { Application.logMessageReceived -= log; }
            Assert.True(loginOpen());
            Assert.Contains(errors, e => e.StartsWith("下载的配置文件已损坏"));
            Assert.Contains("文件路径无效:../out.txt", errors);
            Assert.False(File.Exists(GameConfig.DataPath + "bad.txt"));
            // "../out.txt" resolves outside the data folder, so its absence shows the name was
            // refused even though its md5 matched.
            Assert.False(File.Exists(GameConfig.DataPath + "../out.txt"));
        }
        // The next start, the list's md5 now right, checks the files again and writes bad.txt.
        using (StubServers s = servers("0.1.1", @", ""/ResServer/download"": ""body"" ",
            @"{ ""filename"": ""bad.txt"", ""md5"": """ + md5 + @""", ""size"": 4 }"))
        {
            // The same install starts again and finds bad.txt still missing, so it fetches the
            // file and this time accepts it.
            start(s, loginOpen, true);
            Assert.True(loginOpen());
            Assert.Equal("body", File.ReadAllText(GameConfig.DataPath + "bad.txt"));
        }
    }

    [Fact]
    public void UpdateAsksForTheFileListAndAFailedFileAgainUntilTheyCome()
    {
        // The script is kept in a variable so that routes can be added to script.Http while the
        // server runs; at first it has no files.txt route, so the list request fails and the
        // update window shows its retry message.
        Script script = Script.Parse(@"{ ""httpPort"": 0, ""tcpPort"": 0, ""udpPort"": 0, ""http"": {
            ""/ResServer/download?file=Check/StreamingAssets/version.txt"": ""0.1.1"" } }");
        using (StubServers s = new StubServers(script))
        {
            s.Start();
            Func<WindowUpdateRes> update = UnityEngine.Object.FindObjectOfType<WindowUpdateRes>;
            // Reads the update window's message label, re-finding the window on each call.
            Func<bool> retrying = () => update().mTxt_msg.text == "网络错误,正在尝试重新连接..";
            start(s, retrying);
            Assert.True(retrying());
            // With the list now served, the next retry gets it, but new.txt still has no download
            // route, so downloading begins and fails in turn.
            script.Http["/ResServer/download?file=Check/StreamingAssets/files.txt"] =
                "{ \"fileList\": [ { \"filename\": \"new.txt\", \"md5\": \"" + Tools.getMd5("body") + "\", \"size\": 4 } ] }";
            // Waits for both the progress label showing downloading and the retry message, which
            // proves the retry happened during the file download rather than the list fetch.
            TestSupport.pumpUntil(() => update().mTxt_value.text.StartsWith("下载中") && retrying());
            Assert.True(retrying());
            // The download route now answers "body", which matches the listed md5, so the retried
            // file is written and the update ends at the login.
            script.Http["/ResServer/download"] = "body";
            TestSupport.pumpUntil(loginOpen);
            Assert.True(loginOpen());
            Assert.Equal("body", File.ReadAllText(GameConfig.DataPath + "new.txt"));
        }
    }

    [Fact]
    public void WeChatAndQQSignInFailWithTipAndCloseTheWaitWindow()
    {
        using (StubServers s = servers("0.1.1", ""))
        {
            start(s, loginOpen);
            foreach (string name in new[] { "btnWeChat", "btnQQ" })
            {
                // The click is invoked directly because the stub event system does no raycasting.
                TestSupport.button(view("WindowLoginScreen"), name).onClick.Invoke();
                Assert.True(WindowManager.Singleton.isWindowOpen("WindowWait"));
                TestSupport.pumpUntil(() => !WindowManager.Singleton.isWindowOpen("WindowWait"));
                Assert.False(WindowManager.Singleton.isWindowOpen("WindowWait"));
                Assert.Equal(new[] { "登录失败" }, tips().ToArray());
                Assert.NotNull(view("WindowLoginScreen/ins_LoginBtnGroup/" + name));
                // The tip is closed and the loop waits until no tip text remains, so that the next
                // button's single-tip assertion starts from an empty list.
                WindowManager.Singleton.close("WindowTipNotifier");
                TestSupport.pumpUntil(() => tips().Count == 0);
            }
        }
    }

    [Fact]
    public void PasswordChangeAnswersItsWindowNotTheLogin()
    {
        // phoneCode answers with state -9 and changePassword answers with state 0.
        using (StubServers s = servers("0.1.1", @",
            ""/LoginServer/phoneCode"": { ""state"": -9 }, ""/LoginServer/changePassword"": { ""state"": 0 }"))
        {
            start(s, loginOpen);
            // The list reference is kept so that Assert.Same can later show the password change
            // did not replace the server list, as a login would.
            List<Hashtable> list = ServiceListManager.Singleton.serviceList;
            TestSupport.button(view("WindowLoginScreen"), "btnIDLogin").onClick.Invoke();
            TestSupport.button(view("WindowIDLoginGame"), "btnForgetPassword").onClick.Invoke();
            Transform w = view("WindowChangePassword");
            // Setting InputField.text directly runs its filter and onValueChanged as typing would,
            // with no input simulated.
            w.Find("mCom_PhoneNum").GetComponent<UnityEngine.UI.InputField>().text = "13800000000";
            TestSupport.button(w, "mBtnGetAuthcode").onClick.Invoke();
            TestSupport.pumpUntil(() => tips().Count > 0);
            // A failed phone code shows the state's tip and keeps the window.
            Assert.Equal(new[] { "手机号未注册" }, tips().ToArray());
            Assert.True(WindowManager.Singleton.isWindowOpen("WindowChangePassword"));
            WindowManager.Singleton.close("WindowTipNotifier");

            w.Find("mCom_code").GetComponent<UnityEngine.UI.InputField>().text = "1234";
            w.Find("mCom_Password").GetComponent<UnityEngine.UI.InputField>().text = "abc123";
            w.Find("mCom_ResurePassword").GetComponent<UnityEngine.UI.InputField>().text = "abc123";
            TestSupport.button(w, "mBtnRegister").onClick.Invoke();
            TestSupport.pumpUntil(() => !WindowManager.Singleton.isWindowOpen("WindowChangePassword"));
            Assert.False(WindowManager.Singleton.isWindowOpen("WindowChangePassword"));
            Assert.Empty(tips());
            // This is a reference check, so even a new list with equal contents would fail it.
            Assert.Same(list, ServiceListManager.Singleton.serviceList);
            Assert.NotNull(view("WindowLoginScreen/ins_LoginBtnGroup"));
        }
    }

    [Fact]
    public void LastEnteredServerIsShownAtTheNextStart()
    {
        // Both servers belong to the guest; S1 is the one shown after the login, with a suffix on
        // its name, and S2 is the one picked later from the list.
        using (StubServers s = servers("0.1.1", @",
            ""/LoginServer/guestLogin"": { ""state"": 0, ""token"": ""t1"", ""userID"": ""u1"", ""servers"": [
              { ""id"": 1, ""name"": ""S1"", ""ip"": ""127.0.0.1:1"", ""serviceState"": 3, ""IsHaveMe"": true },
              { ""id"": 2, ""name"": ""S2"", ""ip"": ""127.0.0.1:1"", ""serviceState"": 1, ""IsHaveMe"": true } ] }"))
        {
            start(s, loginOpen);
            TestSupport.button(view("WindowLoginScreen"), "btnGuest").onClick.Invoke();
            TestSupport.pumpUntil(() => view("WindowLoginScreen/ins_EnterGame") != null);
            Assert.Equal(new[] { "S1(推荐)" }, TestSupport.shown(view("WindowLoginScreen"), "txtServiceName").ToArray());
            TestSupport.button(view("WindowLoginScreen"), "btnServiceList").onClick.Invoke();
            // The server list's first cell is S2 (the list runs by id, highest first).
            TestSupport.button(view("WindowServerList"), "mBtnCell").onClick.Invoke();
            // Entering with S2 picked is what makes it the server that the next start shows.
            TestSupport.button(view("WindowLoginScreen"), "btnEnter").onClick.Invoke();

            // The next start logs in again as the guest and shows S2 as the last server.
            start(s, () => view("WindowLoginScreen/ins_EnterGame") != null, true);
            Assert.Equal(new[] { "S2" }, TestSupport.shown(view("WindowLoginScreen"), "txtServiceName").ToArray());
            TestSupport.button(view("WindowLoginScreen"), "btnServiceList").onClick.Invoke();
            // The player's own server list also shows only S2.
            Assert.Equal(new[] { "S2" }, TestSupport.shown(view("WindowServerList/WindowMyServiceList/mContainerHorizon"), "mTxtName").ToArray());
        }
    }
}
