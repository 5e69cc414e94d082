/*
 * Tests the client's script-facing methods by running them as script text on the main window
 * (Session.Index) and checking the answers, the windows they open, the backend store's rows and
 * local files. The tests share one backend Store and the operator and device rows in it. They
 * write those rows directly before a call and read them again afterwards, so each test sets the
 * fields it depends on instead of trusting what an earlier test left behind. Local files such as
 * Local.VerName and Local.Login are also shared, so tests that create them delete them in finally
 * blocks. Helpers capture effects that have no return value: Opened records what Process.Start
 * ran, Downloaded waits out a download's file lock, and Log waits for the audit row that a call
 * leaves behind.
 */
using Backend;
using CustomClient.AppData;
using CustomClient.Forms;
using CustomClient.Model;
using CustomClient.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace CustomClient.Tests
{
    /// <summary>
    /// Settings, account, utilities, help and the per-device switches, from the main window's page.
    /// </summary>
    public class AccountTests : IClassFixture<SessionClosing>
    {
        // The private half of the settings' RsaPublicKey: only the server (and this test) holds it.
        private const string PrivateKey = "<RSAKeyValue><Modulus>tvmhhKzmI/0zYv27i72B1MqO28oweMRxENqzvI/kvg9W1PskBhrK3ws6pcRldTulAjUPFOA3inZevxIZfkjS3umSTsGOJCTxgy6uexna8y0NHW+hUGdDxB3MUNYtchoW02Qodp+JTfL47Afmc5smI/wiYEBv3nYHyNH19Y8tQ6M=</Modulus><Exponent>AQAB</Exponent><P>86zGPgQHkikAimcal2aYAHgKDz/dp6dekyLV5xeJfyat+/DhxfusA+2OZDSLVwZ8DFLs6rLaPr8+vSSrqaHy8w==</P><Q>wDrimiSlNA9g1pzMlJEwkiL6yFMLWfIbj5q5grrUnMslKkPaFvtOBUN8UkNBE0Aro2Fe4+kamLxeVJO+Sdy4kQ==</Q><DP>KGPYDEmAs8JmG4rRhozz3wgGqtZsODDu5Tad/AsTuGbB6gPYeIep0JDczFFFU2x4vVY1fQWeVU4/6PweFCUK7w==</DP><DQ>rEUZRmKI2rrdYfdrL8ld6dkHPfeOOLFMGcnjblDYsRss10+vZuEX7oeoJmC3NPVRJj3guAbzGuXU857j7XWswQ==</DQ><InverseQ>uXVN4xNPL4dKzkCOmxCjA8OW6pde1PaP7VB4FtP/tj0k6CnE48Y6N7KCbGX6UugsNj3OAjXQ2DBb907imLSuFA==</InverseQ><D>ropqHNmhn2sE/cT0hlR76LRgmiDBJDKfeGhnU9Qfa33OYtQ+hORB6YoYo9A4yB/hQ73BaTSJRrerobBuSRzGqOVsp1+AvuHI0AoUUZB3RkiV1ggWlWNRkci/RptKNkQUn6p5OQop84nqdXDskOf6B+QQjcgXUZ9ALuvuyaH0ZoE=</D></RSAKeyValue>";

        /// <summary>
        /// Read through Server.Store on each access. Tests use it both to seed rows before a client
        /// call and to inspect what the call stored.
        /// </summary>
        private static Store Store => Server.Store;

        /// <summary>
        /// Looked up again on each use, so a read after a call sees the row as it is then. The
        /// tests assign fields on it, such as Password and Phone, to set up the server's state
        /// before a call.
        /// </summary>
        private static JObject User => Store.Find("users", u => u.Is("UserName", "operator"));

        /// <summary>
        /// Finds a device row by its integer Id. The tests use devices 2 and 3 and set the switch
        /// they test before calling, so the starting value is known.
        /// </summary>
        private static JObject Device(int id) => Store.Find("devices", d => d.I("Id") == id);

        /// <summary>
        /// Client answers arrive as text, so JSON answers are parsed here before their fields are
        /// read.
        /// </summary>
        private static JToken Json(string text) => JToken.Parse(text);

        /// <summary>
        /// Matches only a visible form of type T. A window that the previous step closed or hid is
        /// skipped, so the next Shown call finds the newly opened window.
        /// </summary>
        private static T Shown<T>() where T : Form => Client.Shown(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible));

        // No system opener runs here, and Process.Start then runs a relative address as a program: in a
        // scratch working folder, each address is made such a program, which records that it was opened.
        private static string Opened(Action act, params string[] addresses)
        {
            // Each call gets its own folder under a fresh GUID, so the record file of one call
            // never holds lines from another.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            var cwd = Directory.GetCurrentDirectory();
            foreach (var address in addresses)
            {
                // An address such as imgcache/<key> contains a slash, so it becomes a nested path,
                // and its directory is created before the script is written.
                var program = Path.Combine(dir, address);
                Directory.CreateDirectory(Path.GetDirectoryName(program));
                // The script appends its own address and a newline to the folder's record file.
                // One run therefore leaves exactly the address once the trailing newline is
                // trimmed.
                File.WriteAllText(program, "#!/bin/sh\necho '" + address + "' >> " + dir + "/opened\n");
                // The script needs execute permission before Process.Start can run it. Waiting for
                // chmod to exit ensures the permission is set before act runs.
                System.Diagnostics.Process.Start("chmod", "+x " + program).WaitForExit();
            }
            // A relative address resolves against the process's working directory, which is why
            // the folder is made current. This setting applies to the whole process until it is
            // restored in finally.
            Directory.SetCurrentDirectory(dir);
            try
            {
                act();
                // The opened program runs separately from the test, so the pause gives it time to
                // write its record. If nothing ran, no record file exists and the method returns
                // null, which the OpenUrl test expects for refused addresses.
                System.Threading.Thread.Sleep(300);
                return File.Exists(dir + "/opened") ? File.ReadAllText(dir + "/opened").Trim() : null;
            }
            finally
            {
                // Restored even when act throws, so later tests resolve paths against the original
                // folder before the scratch folder is deleted.
                Directory.SetCurrentDirectory(cwd);
                Directory.Delete(dir, true);
            }
        }

        // A file's bytes once its download has ended; the download holds it open until then.
        private static byte[] Downloaded(string path)
        {
            // The tests poll this method through Client.Wait until it returns bytes.
            try
            {
                return File.ReadAllBytes(path);
            }
            catch (IOException)
            {
                // A file still held open by the download throws IOException. So does a file not
                // created yet, because FileNotFoundException derives from it. Either case returns
                // null and reads as not finished.
                return null;
            }
        }

        // The log record the fire-and-forget audit call leaves.
        private static JObject Log(string value) => Client.Wait(() => Store.Rows("logs").ToList().FirstOrDefault(l => l.Is("ActionValue", value)));

        /// <summary>
        /// Every window is closed before the next call, so Shown never picks up the previous
        /// window. FeedBack and ShowHelp both open a HelpNew window.
        /// </summary>
        [Fact]
        public void SettingPasswordFeedbackAndHelpOpenTheirWindows()
        {
            var index = Session.Index;
            index.Call("V8Setting.ShowSetting()");
            Assert.Equal("http://res.app.local/setting.html", Shown<Setting>().Url);
            Client.Close(Shown<Setting>());
            index.Call("V8Setting.ShowPassword()");
            Assert.Equal("http://res.app.local/changepwd.html", Shown<ChangePwd>().Url);
            Client.Close(Shown<ChangePwd>());
            index.Call("V8Setting.FeedBack()");
            Client.Close(Shown<HelpNew>());
            index.Call("V8HelpForm.ShowHelp()");
            Client.Close(Shown<HelpNew>());
        }

        [Fact]
        public void ChangeOldPwdOnThePasswordWindowChangesThePasswordAndTheSavedLogin()
        {
            var index = Session.Index;
            // The server's password and the saved auto-login are set to the same old password, so
            // both can be checked after the change.
            User["Password"] = "abc12345";
            FileHelper.SetFileStr(Local.Login, JsonConvert.SerializeObject(new UserAutoLoginInfo { UserName = "operator", UserPwd = UserAutoLoginInfo.Protect("abc12345") }));
            index.Call("V8Setting.ShowPassword()");
            var window = Shown<ChangePwd>();
            string result = null;
            // The change is made from the password window's own page. The success toast is still
            // expected in the main window's output, captured while the call runs.
            var toast = index.OutputOf(l => l.StartsWith("JsToast("), () => result = window.CallBack("V8Setting.ChangeOldPwd('abc12345', 'new2pass', 'new2pass')"));
            Assert.Equal("JsToast(true, \"密码修改成功\");", toast);
            Assert.True((bool)Json(result)["Success"]);
            Assert.Equal("new2pass", User.S("Password"));
            // The saved login must not hold the new password as plain text. The next line shows
            // that unprotecting the stored value gives the new password back.
            Assert.DoesNotContain("new2pass", File.ReadAllText(Local.Login));
            Assert.Equal("new2pass", UserAutoLoginInfo.Unprotect(JsonConvert.DeserializeObject<UserAutoLoginInfo>(File.ReadAllText(Local.Login)).UserPwd));
            // After a successful change the password window is expected to hide itself.
            Client.Wait(() => !window.Visible);
        }

        [Fact]
        public void ChangeOldPwdRefusesAMismatchAWrongOldPasswordAndAWeakNewOne()
        {
            var index = Session.Index;
            User["Password"] = "abc12345";
            FileHelper.SetFileStr(Local.Login, JsonConvert.SerializeObject(new UserAutoLoginInfo { UserName = "operator", UserPwd = UserAutoLoginInfo.Protect("abc12345") }));
            // Each refusal is read from the ErrContext field of the JSON answer.
            Func<string, string> refusal = call => (string)Json(index.CallBack("V8Setting.ChangeOldPwd(" + call + ")"))["ErrContext"];
            // The checks run in this order: a mismatched confirmation, then a wrong old password,
            // then the strength rule.
            Assert.Equal("两次密码不一致", refusal("'abc12345', 'new2pass', 'new2pasz'"));
            Assert.Equal("旧密码输入错误", refusal("'abc12346', 'new2pass', 'new2pass'"));
            // A letters-only password (11 letters), a digits-only one (7 digits) and a 3-character
            // one all break the rule of letters plus digits and 6 to 16 characters.
            Assert.Equal("密码必须包含数字及字母，并且长度为6-16位", refusal("'abc12345', 'newpassword', 'newpassword'"));
            Assert.Equal("密码必须包含数字及字母，并且长度为6-16位", refusal("'abc12345', '1234567', '1234567'"));
            Assert.Equal("密码必须包含数字及字母，并且长度为6-16位", refusal("'abc12345', 'ab1', 'ab1'"));
            // None of the refused calls changed the stored password.
            Assert.Equal("abc12345", User.S("Password"));
        }

        [Fact]
        public void ChangePhoneNumSavesTheNewMobileNumber()
        {
            var index = Session.Index;
            User["Phone"] = "13800000000";
            // The answer is the text True, and the new number is stored both in the server row and
            // in App.Phone.
            Assert.Equal("True", index.CallBack("V8Setting.ChangePhoneNum('13912345678')"));
            Assert.Equal("13912345678", User.S("Phone"));
            Assert.Equal("13912345678", App.Phone);
        }

        [Fact]
        public async Task ChangeHeadImgUploadsThePickedImageAndShowsIt()
        {
            var index = Session.Index;
            var path = Path.Combine(Path.GetTempPath(), "head.png");
            File.WriteAllBytes(path, new byte[] { 137, 80, 78, 71, 1, 2, 3 });
            // The call is started inside the OutputOf action so that the picker can be answered
            // while OutputOf waits for the getPersonIcon(); line. The call's task is awaited
            // afterwards.
            Task<string> call = null;
            index.OutputOf(l => l == "getPersonIcon();", () =>
            {
                call = index.Call("V8Setting.ChangeHeadImg()");
                Client.Pick(path);
            });
            // The call answers with the uploaded file's address.
            var url = await call;
            Assert.StartsWith("http://127.0.0.1:5080/files/", url);
            // The store key is the address's last path segment, and the stored bytes must equal
            // the picked file's bytes.
            Assert.Equal(File.ReadAllBytes(path), Store.Files[url.Substring(url.LastIndexOf('/') + 1)]);
            Assert.Equal(url, User.S("HeadImg"));
            Assert.Equal(url, App.HeadImg);
        }

        [Fact]
        public void ChangeHeadImgOnTheSettingWindowRefusesAnImageOverTwoMegabytesAndAnotherKind()
        {
            var index = Session.Index;
            index.Call("V8Setting.ShowSetting()");
            var setting = Shown<Setting>();
            var files = Store.Files.Count;
            var big = Path.Combine(Path.GetTempPath(), "big.png");
            // 2097153 is 2 × 1024 × 1024 + 1, one byte over two megabytes, so the size limit
            // excludes anything beyond exactly two megabytes.
            File.WriteAllBytes(big, new byte[2097153]);
            // An image that is too large is refused with a toast that has no arguments.
            Assert.Equal("JsToast();", setting.OutputOf(l => l.StartsWith("JsToast("), () =>
            {
                setting.Call("V8Setting.ChangeHeadImg()");
                Client.Pick(big);
            }));
            var gif = Path.Combine(Path.GetTempPath(), "head.gif");
            File.WriteAllBytes(gif, new byte[] { 71, 73, 70 });
            // The refusal for a .gif file is expected in the main window's output, even though the
            // call is made from the setting window.
            Assert.Equal("JsToast(false, \"请选择支持的文件\");", index.OutputOf(l => l.StartsWith("JsToast("), () =>
            {
                setting.Call("V8Setting.ChangeHeadImg()");
                Client.Pick(gif);
            }));
            // Neither refused pick added a file to the store.
            Assert.Equal(files, Store.Files.Count);
            Client.Close(setting);
        }

        [Fact]
        public void HeadImgNickNameAnswersTheOperatorAndTheInstalledVersion()
        {
            var index = Session.Index;
            App.HeadImg = "http://127.0.0.1:5080/files/me.png";
            // The installed version comes from Local.VerName. The file is deleted in finally so
            // that other tests find no installed version.
            File.WriteAllText(Local.VerName, "1.0.0.9");
            try
            {
                var me = Json(index.CallBack("V8Setting.HeadImgNickName()"));
                // The four answer fields are compared in order with the expected values.
                Assert.Equal(new[] { App.HeadImg, "客服小王", "1001", "1.0.0.9" }, new[] { "HeadImg", "UserChName", "CompanyId", "ClientVersion" }.Select(n => (string)me[n]));
            }
            finally
            {
                File.Delete(Local.VerName);
            }
        }

        [Fact]
        public void GetVersonAnswersTheInstalledVersionOrTheFirstOne()
        {
            var index = Session.Index;
            // With no Local.VerName file, GetVerson answers 1.0.0.1.
            File.Delete(Local.VerName);
            Assert.Equal("1.0.0.1", index.CallBack("V8Utils.GetVerson()"));
            File.WriteAllText(Local.VerName, "1.0.0.9");
            try
            {
                Assert.Equal("1.0.0.9", index.CallBack("V8Utils.GetVerson()"));
            }
            finally
            {
                File.Delete(Local.VerName);
            }
        }

        [Fact]
        public void CallBackSocketInitReconnectsAClosedSocketAndGetHeartAnswers()
        {
            var index = Session.Index;
            var open = SocketClient._client;
            Assert.Equal("true", index.CallBack("V8Utils.CallBackSocketInit()"));
            // When the socket is already open, the same client object stays in place.
            Assert.Same(open, SocketClient._client);
            open.Close();
            // After the socket is closed, the same call connects a socket again, and its state
            // must be Connected.
            Assert.Equal("true", index.CallBack("V8Utils.CallBackSocketInit()"));
            Assert.Equal(Cowboy.Sockets.TcpSocketConnectionState.Connected, SocketClient._client.State);
            Assert.Equal("true", index.CallBack("V8Utils.GetHeart()"));
        }

        [Fact]
        public void IndexMinimizedMinimizesTheMainWindow()
        {
            var index = Session.Index;
            Assert.Equal("true", index.CallBack("V8Utils.IndexMinimized()"));
            // Without a window manager the X server keeps the window as it is: read the state the form was given.
            Assert.Equal(FormWindowState.Minimized, typeof(Form).GetField("window_state", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(index));
            // The main window is put back to Normal on its own thread so that later tests start
            // from a normal window.
            index.Invoke((Action)(() => index.WindowState = FormWindowState.Normal));
        }

        [Fact]
        public void SetOnlineSwitchesTheKeywordRepliesAndGetOnlineAnswersIt()
        {
            var index = Session.Index;
            // The answer echoes the new state. IsKeyWordOpen is expected to be the opposite of the
            // online state: false online gives true, and true online gives false.
            Assert.Equal("在线状态:False", index.CallBack("V8Utils.SetOnline(false)"));
            Assert.True(User.B("IsKeyWordOpen"));
            Assert.Equal("False", index.CallBack("V8Utils.GetOnline()"));
            Assert.Equal("在线状态:True", index.CallBack("V8Utils.SetOnline(true)"));
            Assert.False(User.B("IsKeyWordOpen"));
            Assert.Equal("True", index.CallBack("V8Utils.GetOnline()"));
        }

        [Fact]
        public void SetPlaySoundSwitchesTheSoundAndGetPlaySoundAnswersIt()
        {
            var index = Session.Index;
            // The answer echoes the switch, and GetPlaySound reads back the same value as True or
            // False text.
            Assert.Equal("声音播放状态:False", index.CallBack("V8Utils.SetPlaySound(false)"));
            Assert.Equal("False", index.CallBack("V8Utils.GetPlaySound()"));
            Assert.Equal("声音播放状态:True", index.CallBack("V8Utils.SetPlaySound(true)"));
            Assert.Equal("True", index.CallBack("V8Utils.GetPlaySound()"));
        }

        [Fact]
        public void SubmitHelpStoresTheQuestion()
        {
            var index = Session.Index;
            Assert.Equal("您的建议已提交成功,感谢您的宝贵意见!", index.CallBack("V8Utils.SubmitHelp('李雷', '13800001111', '希望支持深色模式')"));
            var back = Store.Rows("questionbacks").Last();
            // The newest questionbacks row holds the three arguments plus the logged-in operator's
            // user name.
            Assert.Equal(new[] { "李雷", "13800001111", "希望支持深色模式", "operator" }, new[] { "ContactName", "ContactPhone", "Content", "UserName" }.Select(back.S));
        }

        [Fact]
        public void OpenImgDownloadsTheImageIntoTheImageCacheAndOpensItFromThere()
        {
            var index = Session.Index;
            // A fresh key ensures that no cached file from an earlier run exists before the first
            // OpenImg call.
            var key = Guid.NewGuid().ToString("N") + ".png";
            Store.Files[key] = new byte[] { 1, 2, 3, 4 };
            index.Call("V8Utils.OpenImg('http://127.0.0.1:5080/files/" + key + "')");
            // The first call downloads the image into App.ImgCacheFile under its key. The test
            // waits until the download's file lock is released and compares the bytes.
            Assert.Equal(Store.Files[key], Client.Wait(() => Downloaded(App.ImgCacheFile + key)));
            string result = null;
            // The second call, made once the image is cached, is expected to open the relative
            // path imgcache/<key> and to answer true.
            Assert.Equal("imgcache/" + key, Opened(() => result = index.CallBack("V8Utils.OpenImg('http://127.0.0.1:5080/files/" + key + "')"), "imgcache/" + key));
            Assert.Equal("true", result);
        }

        [Fact]
        public void OpenUrlOpensOnlyWebAddresses()
        {
            var index = Session.Index;
            string result = null;
            // An https address is passed to the opener unchanged, query string included.
            Assert.Equal("https://127.0.0.1:5080/help?a=1", Opened(() => result = index.CallBack("V8Utils.OpenUrl('https://127.0.0.1:5080/help?a=1')"), "https://127.0.0.1:5080/help?a=1"));
            Assert.Equal("true", result);
            // A file address, an ftp address and an address with no scheme are each refused.
            foreach (var url in new[] { "file://127.0.0.1/tmp/a", "ftp://127.0.0.1/a", "127.0.0.1/help" })
            {
                Assert.Null(Opened(() =>
                {
                    index.Call("V8Utils.OpenUrl('" + url + "')");
                    // A refused address opens nothing, so Opened returns null, and a message box
                    // shows the error text instead.
                    Assert.Equal("打开失败，可能是URL错误或未安装浏览器！", Client.MessageBox());
                }, url));
            }
        }

        [Fact]
        public async Task SaveVedioDownloadsTheVideoIntoThePickedFolder()
        {
            var index = Session.Index;
            var key = Guid.NewGuid().ToString("N") + ".mp4";
            Store.Files[key] = new byte[] { 5, 6, 7 };
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            // The call starts before the folder picker is answered. The answer (True, with a
            // capital T) arrives only after the pick.
            var call = index.Call("V8Utils.SaveVedio('http://127.0.0.1:5080/files/" + key + "')");
            Client.Pick(folder);
            Assert.Equal("True", await call);
            Assert.Equal(Store.Files[key], File.ReadAllBytes(Path.Combine(folder, key)));
        }

        [Fact]
        public async Task SaveVoiceWritesTheMp3IntoThePickedFolder()
        {
            var index = Session.Index;
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            // The base64 payload of the data address is decoded and written as an .mp3 file. Its
            // name is not known, so the test finds it as the single .mp3 file in the folder.
            var call = index.Call("V8Utils.SaveVoice('data:audio/mp3;base64,SUQzBA==')");
            Client.Pick(folder);
            Assert.Equal("true", await call);
            Assert.Equal(Convert.FromBase64String("SUQzBA=="), File.ReadAllBytes(Directory.GetFiles(folder, "*.mp3").Single()));
        }

        [Fact]
        public void OpenMapMessageMergeAndGroupLinkOpenTheirWindowsWithTheirArguments()
        {
            var index = Session.Index;
            Assert.Equal("true", index.CallBack("V8Utils.OpenMap('121.47', '31.23', '15', '人民广场', '上海市')"));
            var map = Shown<TencentMap>();
            // The map's arguments are passed in the query string, with the label and place name
            // escaped by Uri.EscapeDataString.
            Assert.Equal("http://res.app.local/map.html?pointX=121.47&pointY=31.23&scale=15&label=" + Uri.EscapeDataString("人民广场") + "&poiName=" + Uri.EscapeDataString("上海市"), map.Url);
            Client.Close(map);
            Assert.Equal("true", index.CallBack("V8Utils.OpenMessageMerge('[{\"Content\":\"你好\"}]')"));
            var merge = Shown<MessageMerge>();
            Assert.EndsWith("?content=" + Uri.EscapeDataString("[{\"Content\":\"你好\"}]"), merge.Url);
            Client.Close(merge);
            // The group link is escaped and passed in the query string, just as the merge content
            // is.
            Assert.Equal("true", index.CallBack("V8Utils.OpenGroupLink('http://127.0.0.1:5080/g/20001')"));
            var group = Shown<ChatroomAdd>();
            Assert.EndsWith("?link=" + Uri.EscapeDataString("http://127.0.0.1:5080/g/20001"), group.Url);
            Client.Close(group);
        }

        [Fact]
        public void KeyWordChangeSwitchesTheDevicesKeywordRepliesWithTheOnlineState()
        {
            var index = Session.Index;
            Device(3)["IsOpenKeyWord"] = false;
            // The client's online flag is set to false just for the call and restored in finally,
            // so later tests run online.
            App.IsOnline = false;
            try
            {
                Assert.Equal("True", index.CallBack("V8KeyWord.Change(3, true)"));
            }
            finally
            {
                App.IsOnline = true;
            }
            Assert.True(Device(3).B("IsOpenKeyWord"));
            // The device row is expected to take the client's online state at the time of the
            // call, stored as the text False.
            Assert.Equal("False", Device(3).S("IsOnline"));
            // The audit row's ActionValue joins the action and the device id with a colon, and its
            // Action holds the text before the colon.
            Assert.Equal("开启关键词", Log("开启关键词:3").S("Action"));
        }

        [Fact]
        public void RebotListsTheDevicesAndChangeSwitchesTheRobot()
        {
            var index = Session.Index;
            Device(2)["IsOpenRobot"] = false;
            var devices = Json(index.CallBack("V8Rebot.GetDeviceWithRobot()"));
            // The devices must come back in the same order as the store's rows.
            Assert.Equal(Store.Rows("devices").Select(d => d.S("MyWxId")), devices.Select(d => (string)d["MyWxId"]));
            var device = Json(index.CallBack("V8Rebot.Change(2, true)"));
            Assert.True((bool)device["IsOpenRobot"]);
            Assert.True(Device(2).B("IsOpenRobot"));
            Assert.Equal("开启图灵机器人", Log("开启图灵机器人:2").S("Action"));
        }

        [Fact]
        public void ReplyListsTheDevicesAndChangeSwitchesTheFriendReply()
        {
            var index = Session.Index;
            Device(3)["IsOpenReply"] = true;
            var devices = Json(index.CallBack("V8Reply.GetReplyWithDevice()"));
            Assert.True((bool)devices.Single(d => (int)d["Id"] == 3)["IsOpenReply"]);
            // Change answers the updated device as JSON, and its IsOpenReply already shows the new
            // value.
            Assert.False((bool)Json(index.CallBack("V8Reply.Change(3, false)"))["IsOpenReply"]);
            Assert.False(Device(3).B("IsOpenReply"));
            Assert.NotNull(Log("关闭通过好友回复:3"));
        }

        [Fact]
        public void ReplyTemplatesAreListedAndSetForADevice()
        {
            var index = Session.Index;
            // A group id of 0 means no template is selected, so the only listed template starts
            // with IsSelect false.
            Device(3)["ReplyTemplateGroupsId"] = 0;
            Assert.False((bool)Json(index.CallBack("V8Reply.GetReplyTemplate(3)")).Single()["IsSelect"]);
            // Selecting group 1 answers with that template and stores the group id on the device.
            Assert.Equal("通过好友问候", (string)Json(index.CallBack("V8Reply.SetReplyTemplate(3, 1)"))["ReplyTemplateName"]);
            Assert.Equal(1, Device(3).I("ReplyTemplateGroupsId"));
            Assert.True((bool)Json(index.CallBack("V8Reply.GetReplyTemplate(3)")).Single()["IsSelect"]);
        }

        [Fact]
        public void TaskWorkPagesTheTasksAndGivesATasksDetail()
        {
            var index = Session.Index;
            // Insert returns the stored row, including the Id that is used below.
            var task = Store.Insert("taskworks", new JObject { ["Type"] = "群发", ["DetailCount"] = 1, ["State"] = "进行中", ["Details"] = new JArray(new JObject { ["WxId"] = "wxid_me_b" }) });
            // With page 1 and a page size of 1, the single item is expected to be the task just
            // inserted, while TotalItems counts every task row.
            var page = Json(index.CallBack("V8TaskWork.GetTaskWork(1, 1)"));
            Assert.Equal(Store.Rows("taskworks").Count, (int)page["TotalItems"]);
            Assert.Equal(task.I("Id"), (int)page["Items"].Single()["Id"]);
            Assert.Equal("wxid_me_b", (string)Json(index.CallBack("V8TaskWork.GetTaskDetail(" + task.I("Id") + ")")).Single()["WxId"]);
        }

        [Fact]
        public void RedPocketListsTheDevicesAndChangeSwitchesTheGrabbing()
        {
            var index = Session.Index;
            Device(2)["IsOpenRedPocket"] = false;
            // Every device is listed, whatever its red packet switch.
            Assert.Equal(Store.Rows("devices").Count, Json(index.CallBack("V8RedPocket.GetDevice()")).Count());
            Assert.True((bool)Json(index.CallBack("V8RedPocket.Change(2, true)"))["IsOpenRedPocket"]);
            Assert.True(Device(2).B("IsOpenRedPocket"));
        }

        [Fact]
        public void RedPocketSendStoresThePacketWithThePasswordEncryptedForTheServer()
        {
            var index = Session.Index;
            // The arguments are passed by position and match the field names compared below: the
            // device IMEI, the friend, the two type numbers, the amount, the count, the text, the
            // binding and the password.
            var sent = Json(index.CallBack("V8RedPocket.Send('860000000000001', 'wxid_zhang', 1, 2, '12.50', 3, '恭喜发财', 'bind-1', '135790')"));
            var row = Store.Find("redpockets", p => p.Is("MessageGuid", (string)sent["MessageGuid"]));
            // The IMEI is resolved to the device's own account id, and each numeric argument is
            // read back as text.
            Assert.Equal(new[] { "wxid_me_a", "wxid_zhang", "1", "2", "3", "恭喜发财", "bind-1" }, new[] { "MyWxId", "FriendWxId", "ContentType", "RedPocketType", "Num", "Content", "BindSerial" }.Select(row.S));
            // The amount given as the text 12.50 is stored as a decimal number.
            Assert.Equal(12.50m, (decimal)row["Amount"]);
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(PrivateKey);
                // The password is stored as base64 RSA ciphertext made with PKCS#1 v1.5 padding
                // (Decrypt with false). Only the private key turns it back into the typed
                // password.
                Assert.Equal("135790", Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(row.S("Password")), false)));
            }
        }

        [Fact]
        public void RedPocketSendFailureToastsTheServersTextAndAnswersFalse()
        {
            var index = Session.Index;
            var count = Store.Rows("redpockets").Count;
            string result = null;
            // An IMEI that matches no device makes the server refuse the packet. Its text is shown
            // in a toast, and the call answers false.
            var toast = index.OutputOf(l => l.StartsWith("JsToast("), () => result = index.CallBack("V8RedPocket.Send('860000000000009', 'wxid_zhang', 1, 2, '1', 1, '', '', '135790')"));
            Assert.Equal("JsToast(false, \"设备不存在\");", toast);
            Assert.Equal("false", result);
            // The refused packet left no row behind.
            Assert.Equal(count, Store.Rows("redpockets").Count);
        }

        [Fact]
        public void RedPocketOpenRefundAndCheckIsOverEndAPacket()
        {
            var index = Session.Index;
            var guid = Guid.NewGuid().ToString("N");
            var packet = Store.Insert("redpockets", new JObject { ["MessageGuid"] = guid, ["LinkUrl"] = "http://127.0.0.1:5080/redpocket/" + guid, ["MyWxId"] = "wxid_me_a", ["IsOpen"] = false, ["IsRefund"] = false });
            // A packet that has been neither opened nor refunded is not over.
            Assert.Equal("False", index.CallBack("V8RedPocket.CheckIsOver('" + guid + "', 'wxid_me_a')"));
            // Opening answers the updated packet, after which CheckIsOver reports True.
            Assert.True((bool)Json(index.CallBack("V8RedPocket.Open('860000000000001', '" + guid + "', 1, 'wxid_zhang', '')"))["IsOpen"]);
            Assert.Equal("True", index.CallBack("V8RedPocket.CheckIsOver('" + guid + "', 'wxid_me_a')"));
            var other = Store.Insert("redpockets", new JObject { ["MessageGuid"] = "g2" + guid, ["LinkUrl"] = "http://127.0.0.1:5080/redpocket/g2" + guid, ["IsOpen"] = false, ["IsRefund"] = false });
            // A refund finds its packet by LinkUrl. It sets IsRefund and leaves IsOpen false.
            Assert.True((bool)Json(index.CallBack("V8RedPocket.Refund('860000000000001', 1, '" + other.S("LinkUrl") + "')"))["IsRefund"]);
            Assert.True(other.B("IsRefund"));
            Assert.False(other.B("IsOpen"));
        }

        [Fact]
        public void RedPocketSendWalletNoticeStoresTheNoticeForTheDevice()
        {
            var index = Session.Index;
            // The notice answers with the account id of the device that has the given IMEI, and
            // the newest walletnotices row stores that IMEI.
            Assert.Equal("wxid_me_b", (string)Json(index.CallBack("V8RedPocket.SendWalletNotice('860000000000002')"))["MyWxId"]);
            Assert.Equal("860000000000002", Store.Rows("walletnotices").Last().S("Imei"));
        }
    }
}
