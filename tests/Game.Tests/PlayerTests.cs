/*
 * Checks the player-info window that opens from the main screen's head picture: the request the
 * game sends, what the window shows, a rename and a photo upload. Each test gets its peer from
 * TestSupport.mainScreen with the given player info and disposes it when its using block ends. The
 * upload test also runs stub HTTP servers and points TestProxy at them, then sets TestProxy back
 * to null in finally so that later tests don't reach the stub.
 */
using Message;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The player's own info from the main screen's head picture: the info asked for and shown, a rename
// typed into the input window and sent.
[Collection("engine")]
public class PlayerTests
{
    [Fact]
    public void OwnInfoIsShownAndRenameSent()
    {
        using (GamePeer peer = TestSupport.mainScreen(new ResPlayerInfo { roleId = 7, name = "me", level = 1, headId = 1, guideOver = true }))
        {
            TestSupport.button(WindowManager.Singleton.getPanel(UILayer.HUD), "insheadPic").onClick.Invoke();
            // The click sends ReqPlayerInfo for the own role id 7, and the window opens only after
            // the ResLookPlayerInfo reply.
            Assert.Equal(7, peer.expect<ReqPlayerInfo>().roleId);
            peer.reply(new ResLookPlayerInfo { roleId = 7, name = "me", level = 1 });
            TestSupport.pumpUntil(() => WindowManager.Singleton.isWindowOpen("WindowPlayerInfo"));
            // The HUD panel's root is used, so txtName and btnChangeName are searched across the
            // whole UI tree under it and not only inside one window.
            Transform info = WindowManager.Singleton.getPanel(UILayer.HUD).root;
            Assert.True(WindowManager.Singleton.isWindowOpen("WindowPlayerInfo"));
            Assert.Contains("me", TestSupport.shown(info, "txtName"));

            TestSupport.button(info, "btnChangeName").onClick.Invoke();
            Transform input = WindowManager.Singleton.getPanel(UILayer.Popup).Find("WindowInputAction");
            // The new name is written straight into the InputField. Confirming with btnRight then
            // sends exactly that text in ReqChangePlayerName.
            input.Find("inputText").GetComponent<InputField>().text = "Bubble";
            TestSupport.button(input, "btnRight").onClick.Invoke();
            Assert.Equal("Bubble", peer.expect<ReqChangePlayerName>().name);
        }
    }

    [Fact]
    public void PhotoFromTheAlbumIsUploadedAsHead()
    {
        // The login server has no answer for the first upload (its failure closes the wait window with a tip).
        StubServer.Script script = StubServer.Script.Parse(@"{ ""httpPort"": 0, ""tcpPort"": 0, ""udpPort"": 0, ""http"": { } }");
        // The script object is kept because, after the first failure, the loop adds the
        // SubmitHeadIcon route to its Http map while the servers keep running.
        using (StubServer.StubServers servers = new StubServer.StubServers(script))
        using (GamePeer peer = TestSupport.mainScreen(new ResPlayerInfo { roleId = 7, name = "me", level = 1, headId = 1, guideOver = true }))
        {
            servers.Start();
            TestProxy.Address = new System.Uri("http://127.0.0.1:" + servers.HttpPort + "/");
            try
            {
                TestSupport.button(WindowManager.Singleton.getPanel(UILayer.HUD), "insheadPic").onClick.Invoke();
                peer.expect<ReqPlayerInfo>();
                peer.reply(new ResLookPlayerInfo { roleId = 7, name = "me", level = 1 });
                TestSupport.pumpUntil(() => WindowManager.Singleton.isWindowOpen("WindowPlayerInfo"));
                // Two passes. The first upload fails and shows its tip, then the route is added.
                // The second pass breaks right after its confirm, and the sent ReqUploadHeadIcon
                // is read after the loop.
                for (int upload = 0; upload < 2; upload++)
                {
                    TestSupport.button(WindowManager.Singleton.getPanel(UILayer.HUD).root, "imgHead").onClick.Invoke();
                    Assert.True(WindowManager.Singleton.isWindowOpen("WindowChangeHead"));

                    // The album answers with a picture saved in the app's folder, as the device's SDK does:
                    // one wider than a head's 128 and less high.
                    Texture2D photo = new Texture2D(200, 64);
                    // The picture is written to persistentDataPath, and OnTakePhoto is given only
                    // the file name.
                    System.IO.File.WriteAllBytes(System.IO.Path.Combine(Application.persistentDataPath, "photo.png"), photo.EncodeToPNG());
                    new GameObject("SDK").AddComponent<SDKHandler>().OnTakePhoto("photo.png");
                    // Choosing a photo sets the chosen head id to -1 instead of the id of a preset
                    // head.
                    Assert.Equal(-1, HeadImgManager.Singleton.onChooseHeadId.getProperty());

                    TestSupport.button(WindowManager.Singleton.getPanel(UILayer.Popup).root, "com_Btn_sure").onClick.Invoke();
                    if (upload > 0) break;
                    TestSupport.pumpUntil(() => !WindowManager.Singleton.isWindowOpen("WindowWait"));
                    Assert.False(WindowManager.Singleton.isWindowOpen("WindowWait"));
                    // The failure tip is looked for among the txtContent texts under the global UI
                    // root.
                    Assert.Contains("头像上传失败", TestSupport.shown(GameObject.Find("_Global_UI_Root").transform, "txtContent"));
                    script.Http["/LoginServer/SubmitHeadIcon"] = "{ \"state\": 0, \"headIconUrl\": \"http://127.0.0.1/head/7.png\" }";
                }
                // The URL sent to the game server is the headIconUrl from the stub's reply.
                Assert.Equal("http://127.0.0.1/head/7.png", peer.expect<ReqUploadHeadIcon>().headUrl);
            }
            finally
            {
                TestProxy.Address = null;
            }
        }
    }
}
