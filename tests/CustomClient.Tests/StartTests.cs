/*
 * Each test drives the program's start from outside: Client.Start returns its main thread,
 * Client.Shown waits for a window, Call and CallBack reach the window's page, and
 * Client.MessageBox answers dialogs. The constructor runs before every test to close any window
 * Session left open and to remove the version files. Closing the last window must end the main
 * thread, which each test checks with Join.
 */
using Backend;
using CustomClient.AppData;
using CustomClient.Model;
using CustomClient.Utils;
using Newtonsoft.Json;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CustomClient.Tests
{
    /// <summary>
    /// The program's start: the version check, the updater and the login.
    /// </summary>
    public class StartTests
    {
        public StartTests()
        {
            // Stop comes first so that a main window still held by Session from another test class
            // does not keep running beside this start.
            Session.Stop();
            Server.Reset();
            File.Delete(Local.VerName);
            File.Delete(Local.VernameServer);
        }

        [Fact]
        public void StartWithTheServersVersionOpensLoginWhosePageCallsBack()
        {
            var main = Client.Start();
            var login = Client.Shown(() => Login._login);
            Assert.Equal("http://res.app.local/login.html", login.Url);
            // The first query answers "true" only when Local.FirstLogin does not yet exist, and
            // the second must answer "false", so asking once records the first login.
            Assert.Equal(File.Exists(Local.FirstLogin) ? "false" : "true", login.CallBack("V8User.IsFirstTimeLogin()"));
            Assert.Equal("false", login.CallBack("V8User.IsFirstTimeLogin()"));
            // No browser is installed here, so the register page cannot open.
            login.Call("V8User.ShowRegsiter()");
            Assert.Equal("请安装浏览器", Client.MessageBox());
            Client.Close(login);
            // A true Join and a null Index._index show that closing the login window ends the
            // start without opening a main window.
            Assert.True(main.Join(Client.Timeout));
            Assert.Null(Index._index);
        }

        [Fact]
        public void StartWithAnotherVersionSavesItAndRunsTheUpdater()
        {
            // A server version unlike the program's own sends the start to the updater instead of
            // the login window.
            Server.Store.VersionName = "1.0.0.2";
            var cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(Path.GetTempPath()); // started from another folder, as by a shortcut
            try
            {
                Assert.True(Client.Start().Join(Client.Timeout));
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
            Assert.Null(Login._login);
            Assert.Equal("1.0.0.2", JsonConvert.DeserializeObject<global::Model.Response.VersionResponseViewModel>(File.ReadAllText(Local.VernameServer)).Name);
            // Local.VernameServer holds the server's JSON response and Local.VerName the bare
            // version, and Client.Wait polls because that file may be written after the start
            // returns.
            Assert.True(Client.Wait(() => FileHelper.GetFileStr(Local.VerName) == "1.0.0.2"));
        }

        [Fact]
        public void LoginWithTheSeededAccountOpensTheMainWindow()
        {
            var main = Client.Start();
            var login = Client.Shown(() => Login._login);
            // The padded name checks trimming, since App.UserName must come out as "operator", and
            // the true remember flag makes the saved login keep the password only in protected
            // form.
            login.Call("V8User.Login(' operator ', 'abc12345', true, false)");
            var index = Client.Shown(() => Index._index);
            Assert.Equal(DialogResult.OK, login.DialogResult);
            Assert.Equal("operator", App.UserName);
            Assert.Equal("客服小王", App.UserCnName);
            Assert.True(System.Guid.TryParse(LoginInfo.Token, out _));
            Assert.Contains("operator", Server.Store.Logins);
            Assert.DoesNotContain("abc12345", File.ReadAllText(Local.Login));
            var saved = JsonConvert.DeserializeObject<UserAutoLoginInfo>(File.ReadAllText(Local.Login));
            Assert.Equal(new[] { "operator", "abc12345" }, new[] { saved.UserName, UserAutoLoginInfo.Unprotect(saved.UserPwd) });
            Assert.True(saved.RemloginStatus);
            Assert.Equal(new[] { "违禁", "refund-scam" }, App.BanWords.Select(w => w.Context));
            Assert.Equal(Cowboy.Sockets.TcpSocketConnectionState.Connected, SocketClient._client.State);
            Assert.Equal("True", index.CallBack("V8Utils.GetOnline()"));
            Client.Close(index);
            Assert.True(main.Join(Client.Timeout));
        }

        [Fact]
        public void LoginRefusesAWrongPasswordWithTheServersTextAndAShortNameBeforeAsking()
        {
            var main = Client.Start();
            var login = Client.Shown(() => Login._login);
            // OutputOf returns the first script line sent to the page that starts with ShowToast,
            // which here carries the server's own refusal text.
            var toast = login.OutputOf(line => line.StartsWith("ShowToast("), () => login.Call("V8User.Login('operator', 'wrong123', false, false)"));
            Assert.Equal("ShowToast(\"用户名或密码错误\", 2000);", toast);
            login.Call("V8User.Login('oper', 'abc12345', false, false)");
            Assert.Equal("用户名长度6-16位", Client.MessageBox());
            login.Call("V8User.Login('operator', '12345', false, false)");
            Assert.Equal("密码长度6-16位", Client.MessageBox());
            // The short name and the short password are refused by message box before asking, so
            // Store.Logins stays empty.
            Assert.Empty(Server.Store.Logins);
            Client.Close(login);
            Assert.True(main.Join(Client.Timeout));
        }

        [Fact]
        public void LoginTakesOverAnAccountThatHoldsALoginOnlyWhenTheOperatorAgrees()
        {
            // Seeding Store.Logins marks the account as logged in elsewhere, so Cancel on the
            // warning keeps the login window open and OK lets the main window open.
            Server.Store.Logins.Add("operator");
            var main = Client.Start();
            var login = Client.Shown(() => Login._login);
            login.Call("V8User.Login('operator', 'abc12345', false, false)");
            Assert.StartsWith("你的账号已在其他终端登陆", Client.MessageBox(DialogResult.Cancel));
            Assert.True(login.Visible);
            login.Call("V8User.Login('operator', 'abc12345', false, false)");
            Client.MessageBox(DialogResult.OK);
            Client.Close(Client.Shown(() => Index._index));
            Assert.True(main.Join(Client.Timeout));
        }
    }
}
