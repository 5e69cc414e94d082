/*
 * Exposes a V8User object to page JavaScript with Login, IsFirstTimeLogin and ShowRegsiter
 * functions. Login checks field lengths and posts the credentials to user/check. On success it
 * stores the returned profile and token in App and LoginInfo, saves a login record to a local
 * file, loads ban words, starts the socket client and closes the login dialog with OK. If the
 * server answers AlreadyLogin, the user is asked to confirm, and a yes sends the same credentials
 * to user/login instead. IsFirstTimeLogin answers from the existence of a marker file, which it
 * creates on the first call.
 */
using Chromium.Remote;
using Chromium.Remote.Event;
using Common;
using CustomClient.AppData;
using CustomClient.Common;
using CustomClient.Model;
using CustomClient.Utils;
using Model;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CustomClient.JavaScriptV8.Module
{
    /// <summary>
    /// 用户模块
    /// </summary>
    public class UserModule : IV8EngineRegister
    {
        string _verCode;
        string _mobile;

        /// <summary>
        /// Creates the V8User child object on the given JS object and attaches the three functions
        /// to it.
        /// </summary>
        public void Register(Chromium.WebBrowser.JSObject @object)
        {
            var module = @object.AddObject("V8User");
            Regsiter_Login(module);
            Judge_IsFirstLogin(module);
            Show_Regsiter(module);
        }

        /// <summary>
        /// 登陆
        /// </summary>
        private void Regsiter_Login(Chromium.WebBrowser.JSObject jfunc)
        {
            // Arguments are read by position: user name, password, remember flag, auto-login flag.
            // If any is missing, the exception is only logged and nothing is shown to the user.
            jfunc.AddFunction("Login").Execute += (sender, args) =>
            {
                try
                {
                    string userName = args.Arguments[0].StringValue.Trim();
                    string userPwd = args.Arguments[1].StringValue.Trim();
                    bool remloginStatus = args.Arguments[2].BoolValue;
                    bool autologinStatus = args.Arguments[3].BoolValue;
                    // Trimmed lengths must lie in 6..16 inclusive. For example, a 5-character name
                    // like "abc12" shows a message box and no request is sent.
                    if (userName.Length > 16 || userName.Length < 6)
                    {
                        MessageBox.Show("用户名长度6-16位");
                        return;
                    }
                    if (userPwd.Length > 16 || userPwd.Length < 6)
                    {
                        MessageBox.Show("密码长度6-16位");
                        return;
                    }
                    login_check(userName, userPwd, remloginStatus, autologinStatus);
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        /// <summary>
        /// Runs the first login attempt. Every failure ends in a toast, a confirm box or a network
        /// message, and the dialog stays open.
        /// </summary>
        private void login_check(string userName, string userPwd, bool remloginStatus, bool autologinStatus)
        {
            try
            {
                UserRequestViewModel request = new UserRequestViewModel
                {
                    UserName = userName,
                    Password = userPwd
                };
                // On success, Context carries the user profile as JSON, which login_IsAutomatic
                // deserializes.
                ApiReceiveMsg response = ApiClient.Instance.Post(App.WebApiPath + "user/check", request);
                if (response.ServerMsg.Success)
                {
                    login_IsAutomatic(userPwd, response.ServerMsg.Context.ToString(), remloginStatus, autologinStatus);
                    Login._login.DialogResult = DialogResult.OK;
                    Login._login.Close();
                }
                else
                {
                    // Matches the error text exactly. Any other error text falls through to a
                    // 2-second toast.
                    if (response.ServerMsg.ErrContext == "AlreadyLogin")
                    {
                        MessageBoxButtons btn = MessageBoxButtons.OKCancel;
                        // OK retries through login_login. Cancel returns without a toast, leaving
                        // the dialog open.
                        if (MessageBox.Show("你的账号已在其他终端登陆，强制登陆将会导致其他终端下线，是否强制登陆?", "消息提醒", btn) == DialogResult.OK)
                        {
                            login_login(userName, userPwd, remloginStatus, autologinStatus);
                            return;
                        }
                        else
                        {
                            return;
                        }
                    }
                    Login._login.ShowToast(response.ServerMsg.ErrContext, 2000);
                }
            }
            catch (Exception ex)
            {
                // Reached for request failures and also for exceptions thrown by login_login or
                // login_IsAutomatic, because they run inside this try.
                MessageBox.Show("登陆失败，请检查网络环境");
                MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
            }
        }

        /// <summary>
        /// Same request as login_check but to user/login, without AlreadyLogin handling and without
        /// its own try, so exceptions surface in login_check's catch.
        /// </summary>
        private void login_login(string userName, string userPwd, bool remloginStatus, bool autologinStatus)
        {
            UserRequestViewModel request = new UserRequestViewModel
            {
                UserName = userName,
                Password = userPwd
            };
            ApiReceiveMsg response = ApiClient.Instance.Post(App.WebApiPath + "user/login", request);
            if (response.ServerMsg.Success)
            {
                login_IsAutomatic(userPwd, response.ServerMsg.Context.ToString(), remloginStatus, autologinStatus);
                Login._login.DialogResult = DialogResult.OK;
                Login._login.Close();
            }
            else
            {
                Login._login.ShowToast(response.ServerMsg.ErrContext, 2000);
            }
        }

        /// <summary>
        /// 保存登陆信息
        /// </summary>
        /// <param name="pwd"></param>
        /// <param name="context"></param>
        /// <param name="remloginStatus"></param>
        /// <param name="autologinStatus"></param>
        private void login_IsAutomatic(string pwd, string context, bool remloginStatus, bool autologinStatus)
        {
            // Context must deserialize to a UserResponseViewModel. The App fields and token are
            // set before the login record is written, and both callers close the dialog only after
            // this whole method returns.
            UserResponseViewModel user = JsonConvert.DeserializeObject<UserResponseViewModel>(context);
            App.UserName = user.UserName;
            App.UserCnName = user.UserChName;
            App.HeadImg = user.HeadImg;
            App.GroupName = user.UserGroupName;
            App.Phone = user.Phone;
            App.CompanyId = user.CompanyId;
            LoginInfo.Token = user.Token;
            LoginUitis.GetLastLoginInfo();
            UserAutoLoginInfo userLoginInfo = new UserAutoLoginInfo();
            userLoginInfo.UserName = user.UserName;
            // The password passes through UserAutoLoginInfo.Protect before it is saved. Each
            // successful login overwrites the whole Local.Login file.
            userLoginInfo.UserPwd = UserAutoLoginInfo.Protect(pwd);
            userLoginInfo.RemloginStatus = remloginStatus;
            userLoginInfo.AutologinStatus = autologinStatus;
            userLoginInfo.LoginTime = DateTime.Now;
            FileHelper.SetFileStr(Local.Login, JsonConvert.SerializeObject(userLoginInfo));
            // Ban words load before SocketClient.Init. A failure there does not stop the socket
            // start, because GetBanWord swallows its exceptions.
            GetBanWord();
            SocketClient.Init();
        }

        /// <summary>
        /// Replaces App.BanWords only when the request succeeds. Unsuccessful replies and
        /// exceptions leave the previous list in place.
        /// </summary>
        private void GetBanWord()
        {
            try
            {
                var response = ApiClient.Instance.Get(App.WebApiPath + "banword/get");
                if (response.ServerMsg.Success)
                {
                    App.BanWords = JsonConvert.DeserializeObject<System.Collections.Generic.List<global::Model.Response.BanWordResponseViewModel>>(response.ServerMsg.Context.ToString());
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 判断是否第一次登陆
        /// </summary>
        /// <param name="jfunc"></param>
        private void Judge_IsFirstLogin(Chromium.WebBrowser.JSObject jfunc)
        {
            // The callback is the first function-typed argument. It receives "true" only when the
            // marker file is absent; later calls receive "false".
            jfunc.AddFunction("IsFirstTimeLogin").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    if (!FileHelper.FileExist(Local.FirstLogin))
                    {
                        // The empty using block disposes the stream at once, leaving a zero-byte
                        // marker file.
                        using (FileStream fs = new FileStream(Local.FirstLogin, FileMode.OpenOrCreate)){ }
                        V8CallBack.CallBack(v8Context, callback, "true");
                    }
                    else
                    {
                        V8CallBack.CallBack(v8Context, callback, "false");
                    }
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        /// <summary>
        /// 显示注册页面
        /// </summary>
        /// <param name="jfunc"></param>
        private void Show_Regsiter(Chromium.WebBrowser.JSObject jfunc)
        {
            // Any exception from starting the external page is reported as a missing browser.
            jfunc.AddFunction("ShowRegsiter").Execute += (sender, args) =>
            {
                try
                {
                    System.Diagnostics.Process.Start("http://portal.example/#/login");
                }
                catch (Exception)
                {
                    MessageBox.Show("请安装浏览器");
                }
            };
        }
    }
}
