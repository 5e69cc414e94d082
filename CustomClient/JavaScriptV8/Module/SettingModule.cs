/*
 * Exposes a JavaScript object named V8Setting with nine functions that let the page drive account
 * and application settings: opening the modal settings, password and help forms, changing the
 * password or phone number, uploading a new avatar, reading profile data, logging out and exiting.
 * Each handler reads the current V8 context and the first function argument as its callback, does
 * its work, and reports back through V8CallBack, as JSON or a plain string. Shared state lives in
 * App static fields and the local login file, which the password, phone, avatar and logout
 * handlers read or rewrite. Exceptions are logged, not passed to the page.
 */
namespace CustomClient.JavaScriptV8.Module
{
    using Chromium.WebBrowser;
    using CustomClient.Forms;
    using CustomClient.Model;
    using CustomClient.Utils;
    using global::Model;
    using global::Model.Request;
    using Newtonsoft.Json;
    using System;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using global::Common;
    using AppData;
    using CustomClient.Common;

    public class SettingModule : IV8EngineRegister
    {
        public void Register(JSObject @object)
        {
            JSObject fn = @object.AddObject("V8Setting");
            Show_Setting_Page(fn);
            Show_Pass(fn);
            Regsiter_Change_OldPass(fn);
            Change_Phone(fn);
            Change_HeadImg(fn);
            Unsubscribe(fn);
            ExitSystem(fn);
            Question_Back(fn);
            HeadImg_NickName(fn);
        }

        private void Show_Setting_Page(JSObject jfunc)
        {
            jfunc.AddFunction("ShowSetting").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = Chromium.Remote.CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    // ShowDialog is modal, so the handler stays here until the settings form
                    // closes; the captured context and callback are not used.
                    Setting frm = new Setting();
                    frm.ShowDialog();




                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        private void Show_Pass(JSObject jfunc)
        {
            jfunc.AddFunction("ShowPassword").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = Chromium.Remote.CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    ChangePwd frm = new ChangePwd();
                    frm.ShowDialog();

                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        private void Question_Back(JSObject jfunc)
        {
            jfunc.AddFunction("FeedBack").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = Chromium.Remote.CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    // The help form is opened modally, like the settings and password forms.
                    HelpNew frm = new HelpNew();
                    frm.ShowDialog();
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        public void Regsiter_Change_OldPass(JSObject jfunc)
        {
            jfunc.AddFunction("ChangeOldPwd").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = Chromium.Remote.CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    // The three arguments are read by position: old password, new password,
                    // confirmation.
                    string _oldPwd = args.Arguments[0].StringValue;
                    string _pwd = args.Arguments[1].StringValue;
                    string _rePwd = args.Arguments[2].StringValue;

                    // Each failed check returns at once with a JSON ApiServerMsg whose Success is
                    // false, so the server is only contacted when the confirmation matches, the
                    // old password agrees with the stored one and the new one passes the format
                    // rule.
                    if (_pwd != _rePwd)
                    {
                        V8CallBack.CallBack(v8Context, callback, Newtonsoft.Json.JsonConvert.SerializeObject(new ApiServerMsg() { Success = false, ErrContext = "两次密码不一致" }));
                        return;

                    }
                    // The old password is checked against the copy in the local login file,
                    // unprotected with UserAutoLoginInfo.Unprotect, not against the server.
                    var userinfo = FileHelper.GetFileStr(Local.Login);

                    UserAutoLoginInfo uinfo = JsonConvert.DeserializeObject<UserAutoLoginInfo>(userinfo);
                    if (UserAutoLoginInfo.Unprotect(uinfo.UserPwd) != _oldPwd)
                    {
                        V8CallBack.CallBack(v8Context, callback, Newtonsoft.Json.JsonConvert.SerializeObject(new ApiServerMsg() { Success = false, ErrContext = "旧密码输入错误" }));
                        return;
                    }

                    // The pattern allows 6 to 16 ASCII letters or digits, and the two lookaheads
                    // reject strings made only of digits or only of letters: "abc123" passes,
                    // "123456" and "abcdef" fail, and "abc12" fails on length.
                    bool isMatch = Regex.IsMatch(_pwd, @"^(?![0-9]+$)(?![a-zA-Z]+$)[0-9A-Za-z]{6,16}$");
                    if (!isMatch)
                    {
                        V8CallBack.CallBack(v8Context, callback, Newtonsoft.Json.JsonConvert.SerializeObject(new ApiServerMsg() { Success = false, ErrContext = "密码必须包含数字及字母，并且长度为6-16位" }));
                        return;
                    }


                    ApiReceiveMsg rtn = CustomClient.Common.ApiClient.Instance.Post(App.WebApiPath + "user/change/pwd/old", new MobilePwdRequestViewModel() { Mobile = uinfo.UserName, OldPassword = _oldPwd, Password = _pwd });
                    if (!rtn.ServerMsg.Success)
                    {
                        MyLog.LogE(rtn.ServerMsg.ErrContext);
                    }
                    else
                    {
                        // On success the open change-password form is closed through its static
                        // instance and the stored password is replaced with the protected new one,
                        // so the next local old-password check compares against the new value.
                        ChangePwd._changePwd.Close();
                        Index._index.JsToast(true, "密码修改成功");

                        uinfo.UserPwd = UserAutoLoginInfo.Protect(_pwd);

                        FileHelper.SetFileStr(Local.Login, Newtonsoft.Json.JsonConvert.SerializeObject(uinfo));

                    }


                    // Both the success and the server-failure paths reach this line, so once
                    // validation has passed the page gets the server's message.
                    V8CallBack.CallBack(v8Context, callback, Newtonsoft.Json.JsonConvert.SerializeObject(rtn.ServerMsg));
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        private void Change_Phone(JSObject jfunc)
        {
            jfunc.AddFunction("ChangePhoneNum").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = Chromium.Remote.CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    string phone = args.Arguments[0].StringValue;

                    // Input that fails the phone check leaves the callback uncalled, so the page
                    // gets no reply.
                    if (global::Common.Unity.IsMobilePhone(phone))
                    {
                        await Task.Factory.StartNew(() =>
                        {

                            ApiReceiveMsg rtn = CustomClient.Common.ApiClient.Instance.Get(App.WebApiPath + "user/change/phone?phone=" + phone);
                            // App.Phone is updated only after the server accepts the change; the
                            // callback receives the Success flag converted to a string either way.
                            if (rtn.ServerMsg.Success)
                            {
                                App.Phone = phone;
                            }

                            V8CallBack.CallBack(v8Context, callback, CustomClient.Utils.BaseClass.ConvertToString(rtn.ServerMsg.Success));
                        });


                    }


                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }


        private void Change_HeadImg(JSObject jfunc)
        {
            jfunc.AddFunction("ChangeHeadImg").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = Chromium.Remote.CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    String fullName = "";
                    OpenFileDialog openfile = new OpenFileDialog();
                    openfile.Filter = "选择文件|*.JPG;*.PNG;";
                    openfile.ValidateNames = true;
                    openfile.CheckPathExists = true;
                    openfile.CheckFileExists = true;

                    if (openfile.ShowDialog() == DialogResult.OK)
                    {
                        // The name is tested with Contains on the lowercased path, on top of the
                        // dialog filter.
                        if (openfile.FileName.ToLower().Contains(".jpg") || openfile.FileName.ToLower().Contains(".png"))
                        {
                            System.IO.FileInfo fi = new System.IO.FileInfo(openfile.FileName);

                            // 2097152 bytes is 2 MiB; larger files are not uploaded, and the only
                            // feedback is a toast on the settings form when that form is open.
                            if (fi.Length > 2097152)
                            {
                                if (Setting._setting != null)
                                {
                                    Setting._setting.JsToast();
                                }
                            }
                            else
                            {
                                // Every upload gets a fresh 32-character hex name from a GUID with
                                // its dashes removed, always ending in .png whatever the source
                                // format; the returned value becomes the stored avatar reference.
                                fullName = QiNiuProvider.UploadFile(openfile.FileName, System.Guid.NewGuid().ToString().Replace("-", "") + ".png");

                                // The server's reply to the avatar update is not checked: the
                                // callback, App.HeadImg and the index page's getPersonIcon refresh
                                // all use the uploaded name regardless.
                                ApiClient.Instance.Get(App.WebApiPath + "user/change/headimg?headImg=" + fullName);
                                V8CallBack.CallBack(v8Context, callback, fullName);

                                App.HeadImg = fullName;
                                Index._index.ExecuteJavascript("getPersonIcon();");
                            }
                        }
                        else
                        {
                            Index._index.JsToast(false, "请选择支持的文件");
                        }

                    }
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }


        private void HeadImg_NickName(JSObject jfunc)
        {
            jfunc.AddFunction("HeadImgNickName").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = Chromium.Remote.CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    // Profile values come from App fields set elsewhere, so this makes no server
                    // call.
                    UserResponseViewModel rtn = new UserResponseViewModel() { HeadImg = App.HeadImg, UserChName = App.UserCnName ,CompanyId = App.CompanyId};
                    string verName = FileHelper.GetFileStr(Local.VerName);
                    if (verName == "")
                    {
                        verName = "1.0.0.1";
                    }
                    rtn.ClientVersion = verName;

                    string v8str = JsonConvert.SerializeObject(rtn);
                    V8CallBack.CallBack(v8Context, callback, v8str);
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };

        }

        private void Unsubscribe(JSObject jfunc)
        {
            jfunc.AddFunction("Unsubscribe").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = Chromium.Remote.CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);


                    // Logging out writes a default-constructed UserAutoLoginInfo over the login
                    // file, replacing the saved credentials, then starts a new instance and ends
                    // this process with exit code 0.
                    UserAutoLoginInfo info = new UserAutoLoginInfo();
                    FileHelper.SetFileStr(Local.Login, JsonConvert.SerializeObject(info));
                    Application.Restart();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        private void ExitSystem(JSObject jfunc)
        {
            // Unlike the others, this handler is synchronous and takes no callback;
            // Environment.Exit ends the process without returning to the page.
            jfunc.AddFunction("ExitSystem").Execute += (sender, args) =>
            {
                try
                {
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }


    }
}
