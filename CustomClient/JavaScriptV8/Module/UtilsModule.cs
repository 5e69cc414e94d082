/*
 * Exposes desktop-side helpers to page JavaScript through one "V8Utils" object in the Chromium
 * browser. Register creates the object, and each private method attaches one named function. That
 * function's Execute handler reads positional arguments, does host work (opening forms, URLs,
 * files and folder dialogs, calling the web API or the socket client), then replies through
 * V8CallBack with a string. Every handler finds its reply callback as the first function-typed
 * argument, so JavaScript passes its data first and the callback after it. The static App flags
 * IsPalySound and IsOnline are shared state: setters write them and getters read them back. Most
 * handlers log exceptions and send no reply, while the window-opening handlers show a message box
 * instead.
 */
using Chromium.Remote;
using Chromium.WebBrowser;
using Common;
using CustomClient.AppData;
using CustomClient.Common;
using CustomClient.Forms;
using CustomClient.Utils;
using Model;
using Model.Request;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CustomClient.JavaScriptV8.Module
{
    /// <summary>
    /// Registers utility functions on a JavaScript object; it keeps no state of its own and works
    /// only through static App, form and client members.
    /// </summary>
    public class UtilsModule : IV8EngineRegister
    {
        /// <summary>
        /// Each call adds a distinct function name, so the order here only sets the order of
        /// registration. Some JavaScript names differ from the method names: OpenChatroomAdd
        /// registers "OpenGroupLink", SaveVoiceToMp3 registers "SaveVoice", and SaveVedio registers
        /// "SaveVedio".
        /// </summary>
        public void Register(JSObject @object)
        {
            // Page scripts reach every function below as V8Utils.<name>.
            JSObject val = @object.AddObject("V8Utils");
            CallBackSocketInit(val);
            IndexMinimized(val);
            SetOnline(val);
            GetOnline(val);
            SetPlaySound(val);
            GetPlaySound(val);
            SubmitHelp(val);
            OpenImg(val);
            SaveVedio(val);
            SaveVoiceToMp3(val);
            OpenUrl(val);
            GetHeart(val);
            CheckMobileIsNew(val);
            CheckHaveMobile(val);
            OpenMap(val);
            OpenMessageMerge(val);
            OpenChatroomAdd(val);
            GetAutio(val);
            GetVerson(val);
        }

        /// <summary>
        /// Expects five string arguments in the order the map form's constructor takes them; fewer
        /// arguments throw on indexing and end in the message box.
        /// </summary>
        private void OpenMap(JSObject jfunc)
        {
            jfunc.AddFunction("OpenMap").Execute += async (sender, args) =>
            {
                try
                {
                    // Show opens the form without blocking, so the page gets "true" as soon as the
                    // window appears, not when it closes.
                    new TencentMap(args.Arguments[0].StringValue, args.Arguments[1].StringValue, args.Arguments[2].StringValue, args.Arguments[3].StringValue, args.Arguments[4].StringValue).Show();
                    V8CallBack.CallBack(CfrV8Context.GetCurrentContext(), args.Arguments.FirstOrDefault(p => p.IsFunction), "true");
                }
                catch (Exception)
                {
                    // On any failure the callback is not called, so the page gets no reply and the
                    // user sees this box instead.
                    System.Windows.Forms.MessageBox.Show("打开失败，可能是URL错误或未安装浏览器！");
                }
            };
        }

        /// <summary>
        /// Opens the message merge form with the first argument and replies "true"; failures show a
        /// message box and send no reply.
        /// </summary>
        private void OpenMessageMerge(JSObject jfunc)
        {
            jfunc.AddFunction("OpenMessageMerge").Execute += async (sender, args) =>
            {
                try
                {
                    new MessageMerge(args.Arguments[0].StringValue).Show();
                    V8CallBack.CallBack(CfrV8Context.GetCurrentContext(), args.Arguments.FirstOrDefault(p => p.IsFunction), "true");
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show("打开失败");
                }
            };
        }

        /// <summary>
        /// Registered in JavaScript as "OpenGroupLink"; it builds the chatroom add form from the
        /// first argument.
        /// </summary>
        private void OpenChatroomAdd(JSObject jfunc)
        {
            jfunc.AddFunction("OpenGroupLink").Execute += async (sender, args) =>
            {
                try
                {
                    new ChatroomAdd(args.Arguments[0].StringValue).Show();
                    V8CallBack.CallBack(CfrV8Context.GetCurrentContext(), args.Arguments.FirstOrDefault(p => p.IsFunction), "true");
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show("打开失败");
                }
            };
        }

        /// <summary>
        /// Launches an http or https URL from the first argument through the operating system and
        /// replies "true".
        /// </summary>
        private void OpenUrl(JSObject jfunc)
        {
            jfunc.AddFunction("OpenUrl").Execute += async (sender, args) =>
            {
                try
                {
                    string url = args.Arguments[0].StringValue;
                    // A rejected URL throws into the same catch as a launch failure, so the page
                    // sees no difference between the two cases.
                    if (!IsWebLink(url))
                    {
                        throw new ArgumentException("url");
                    }
                    Process.Start(url);
                    V8CallBack.CallBack(CfrV8Context.GetCurrentContext(), args.Arguments.FirstOrDefault(p => p.IsFunction), "true");
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show("打开失败，可能是URL错误或未安装浏览器！");
                }
            };
        }

        private static bool IsWebLink(string url)
        {
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Stores the first argument's boolean in App.IsPalySound, which GetPlaySound later reads.
        /// The reply text is a fixed prefix plus the new value.
        /// </summary>
        private void SetPlaySound(JSObject jfunc)
        {
            jfunc.AddFunction("SetPlaySound").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    App.IsPalySound = args.Arguments[0].BoolValue;
                    V8CallBack.CallBack(CfrV8Context.GetCurrentContext(), callback, "声音播放状态:" + App.IsPalySound.ConvertToString());
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        private void GetPlaySound(JSObject jfunc)
        {
            jfunc.AddFunction("GetPlaySound").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    // bool.ToString gives "True" or "False" with a capital letter. Other handlers
                    // reply with lowercase "true" or "false", so page code comparing strings must
                    // allow for both.
                    V8CallBack.CallBack(CfrV8Context.GetCurrentContext(), callback, App.IsPalySound.ToString());
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        /// <summary>
        /// Registered as "SaveVoice". It writes a base64 MP3 data URL from the first argument into
        /// a folder the user picks.
        /// </summary>
        private void SaveVoiceToMp3(JSObject jfunc)
        {
            jfunc.AddFunction("SaveVoice").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string context = args.Arguments[0].StringValue;
                    FolderBrowserDialog folder = new FolderBrowserDialog();
                    // Cancelling the folder dialog replies "false" without looking at the content.
                    if (folder.ShowDialog() == DialogResult.OK)
                    {
                        // Only content carrying the MP3 data-URL prefix is saved. Replace strips
                        // every occurrence of the prefix, leaving the bare base64 for
                        // SaveFileBase64.
                        if (context.Contains("data:audio/mp3;base64,"))
                        {
                            // Each save gets a new GUID file name, so repeated saves into the same
                            // folder never overwrite each other.
                            FileHelper.SaveFileBase64(context.Replace("data:audio/mp3;base64,", ""), folder.SelectedPath + "//" + Guid.NewGuid().ToString() + ".mp3");
                            V8CallBack.CallBack(CfrV8Context.GetCurrentContext(), callback, "true");
                        }
                        else
                        {
                            V8CallBack.CallBack(CfrV8Context.GetCurrentContext(), callback, "false");
                        }
                    }
                    else
                    {
                        V8CallBack.CallBack(CfrV8Context.GetCurrentContext(), callback, "false");
                    }
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        /// <summary>
        /// Downloads the URL in the first argument into a user-chosen folder. The reply is the
        /// download result as "True" or "False", or "false" on cancel.
        /// </summary>
        private void SaveVedio(JSObject jfunc)
        {
            jfunc.AddFunction("SaveVedio").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string url = args.Arguments[0].StringValue;
                    FolderBrowserDialog folder = new FolderBrowserDialog();
                    if (folder.ShowDialog() == DialogResult.OK)
                    {
                        bool res = QiNiuProvider.DownloadFile(url, folder.SelectedPath + "//" + Path.GetFileName(url.Substring(url.LastIndexOf("/"))));
                        V8CallBack.CallBack(CfrV8Context.GetCurrentContext(), callback, res.ToString());
                    }
                    else
                    {
                        V8CallBack.CallBack(CfrV8Context.GetCurrentContext(), callback, "false");
                    }
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        /// <summary>
        /// Shows an image from a URL, using a local cache so each file name is downloaded at most
        /// once while it stays in the cache.
        /// </summary>
        private void OpenImg(JSObject jfunc)
        {
            jfunc.AddFunction("OpenImg").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string url = args.Arguments[0].StringValue;
                    int l = url.LastIndexOf("/");
                    string name = Path.GetFileName(url.Substring(l + 1));
                    string filePath = AppData.App.ImgCacheFile + name;
                    // The cache directory must exist before DownloadFile writes into it.
                    if (!Directory.Exists(AppData.App.ImgCacheFile))
                    {
                        Directory.CreateDirectory(AppData.App.ImgCacheFile);
                    }
                    if (!File.Exists(filePath))
                    {
                        // If the download fails, nothing is opened, but the reply below is still
                        // "true".
                        if (QiNiuProvider.DownloadFile(url, filePath))
                        {
                            CmdUtils.OpenImg(filePath);
                        }
                    }
                    else
                    {
                        CmdUtils.OpenImg(filePath);
                    }
                    V8CallBack.CallBack(CfrV8Context.GetCurrentContext(), callback, "true");
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        /// <summary>
        /// Posts name, phone and content (the first three arguments) to the web API's question
        /// feedback endpoint. It replies with a success or failure message based on
        /// ServerMsg.Success.
        /// </summary>
        private void SubmitHelp(JSObject jfunc)
        {
            jfunc.AddFunction("SubmitHelp").Execute += async (sender, args) =>
            {
                try
                {
                    // The context is taken here on the calling thread, so the worker task below
                    // replies into the page that made the call.
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string name = args.Arguments[0].StringValue;
                    string phone = args.Arguments[1].StringValue;
                    string content = args.Arguments[2].StringValue;
                    // The blocking HTTP post runs on a worker task. Awaiting it brings any
                    // exception from the post back into this catch, where it is logged with no
                    // reply.
                    await Task.Factory.StartNew(delegate
                    {
                        if (ApiClient.Instance.Post(App.WebApiPath + "questionback/save", new QuestionBackRequestViewModel
                        {
                            ContactName = name,
                            ContactPhone = phone,
                            Content = content
                        }).ServerMsg.Success)
                        {
                            V8CallBack.CallBack(v8Context, callback, "您的建议已提交成功,感谢您的宝贵意见!");
                        }
                        else
                        {
                            V8CallBack.CallBack(v8Context, callback, "提交失败");
                        }
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        /// <summary>
        /// Starts the socket client only when there is none or it is Closed or None. A client in
        /// any other state is left alone, so repeated calls do not open a second connection. The
        /// reply is "true" either way.
        /// </summary>
        private void CallBackSocketInit(JSObject jfunc)
        {
            jfunc.AddFunction("CallBackSocketInit").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    if (SocketClient._client == null || SocketClient._client.State == Cowboy.Sockets.TcpSocketConnectionState.Closed || SocketClient._client.State == Cowboy.Sockets.TcpSocketConnectionState.None)
                    {
                        SocketClient.Init();
                    }
                    V8CallBack.CallBack(CfrV8Context.GetCurrentContext(), callback, "true");
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        /// <summary>
        /// Minimizes the main window through the static Index._index instance. If that instance is
        /// not set yet, the exception is logged and no reply is sent.
        /// </summary>
        private void IndexMinimized(JSObject jfunc)
        {
            jfunc.AddFunction("IndexMinimized").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    Index._index.WindowState = FormWindowState.Minimized;
                    V8CallBack.CallBack(CfrV8Context.GetCurrentContext(), callback, "true");
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        /// <summary>
        /// Reads the version text from the file named by Local.VerName and replies with it.
        /// </summary>
        private void GetVerson(JSObject jfunc)
        {
            jfunc.AddFunction("GetVerson").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string version = FileHelper.GetFileStr(Local.VerName);
                    // An empty file read falls back to a fixed default version string, so the page
                    // always receives a non-empty value unless the read throws.
                    if (version == "")
                    {
                        version = "1.0.0.1";
                    }
                    V8CallBack.CallBack(CfrV8Context.GetCurrentContext(), callback, version);
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        /// <summary>
        /// Sets App.IsOnline from the first argument before the request runs, so GetOnline shows
        /// the new value even while the request is still in flight.
        /// </summary>
        private void SetOnline(JSObject jfunc)
        {
            jfunc.AddFunction("SetOnline").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    App.IsOnline = args.Arguments[0].BoolValue;
                    await Task.Factory.StartNew(delegate
                    {
                        // A true value calls "keyword/close" and a false value calls
                        // "keyword/open". The reply is sent only after the GET returns, and a
                        // failed GET is logged with no reply.
                        if (App.IsOnline)
                        {
                            ApiClient.Instance.Get(App.WebApiPath + "keyword/close");
                        }
                        else
                        {
                            ApiClient.Instance.Get(App.WebApiPath + "keyword/open");
                        }
                        V8CallBack.CallBack(v8Context, callback, "在线状态:" + App.IsOnline.ConvertToString());
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        /// <summary>
        /// Reports the App.IsOnline flag as "True" or "False", the last value written by SetOnline.
        /// </summary>
        private void GetOnline(JSObject jfunc)
        {
            jfunc.AddFunction("GetOnline").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    V8CallBack.CallBack(CfrV8Context.GetCurrentContext(), callback, App.IsOnline.ToString());
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        /// <summary>
        /// Replies "true" unconditionally without checking any state, so a reply only shows that
        /// the host handler ran.
        /// </summary>
        private void GetHeart(JSObject jfunc)
        {
            jfunc.AddFunction("GetHeart").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    V8CallBack.CallBack(CfrV8Context.GetCurrentContext(), callback, "true");
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        private void CheckMobileIsNew(JSObject jfunc)
        {
            jfunc.AddFunction("CheckMobileIsNew").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    await Task.Factory.StartNew(delegate
                    {
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        private void CheckHaveMobile(JSObject jfunc)
        {
            jfunc.AddFunction("CheckHaveMobile").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    await Task.Factory.StartNew(delegate
                    {
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        /// <summary>
        /// Takes a string and an integer id (the first two arguments) and passes them to
        /// MsgAudioUtils.AudioHandle on a worker task.
        /// </summary>
        private void GetAutio(JSObject jfunc)
        {
            jfunc.AddFunction("GetAutio").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string context = args.Arguments[0].StringValue;
                    int id = args.Arguments[1].IntValue;
                    await Task.Factory.StartNew(delegate
                    {
                        // Empty or null content skips processing and sends no reply, so page code
                        // must not wait on a callback for empty input.
                        if (!string.IsNullOrEmpty(context))
                        {
                            var result = MsgAudioUtils.AudioHandle(context, id);
                            // The tuple is serialized as a JSON object with Context and AudioSize
                            // properties, built from its first and second items, and sent as the
                            // reply string.
                            V8CallBack.CallBack(v8Context, callback, JsonConvert.SerializeObject(new
                            {
                                Context = result.Item1,
                                AudioSize = result.Item2
                            }));
                        }
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }
    }
}
