/*
 * Exposes quick-reply operations to the embedded page under the V8QuickMsg object: listing
 * personal and public groups, saving and deleting groups and messages, and picking a local file.
 * Every handler follows one pattern. It captures the V8 context and takes the first function
 * argument as the callback. It then calls the web API through ApiClient on a background task and
 * answers the callback with JSON, "false" or the converted success flag. The file picker feeds the
 * save handler: the picker returns files as base64 data URLs, and saving uploads such image and
 * video items before posting the message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Chromium.Remote;
using Chromium.WebBrowser;
using CustomClient.AppData;
using CustomClient.Common;
using CustomClient.Model;
using CustomClient.Model.Response.UserAccount;
using CustomClient.Utils;
using Model.Enum;
using Model.Request;
using Model.Response;
using Newtonsoft.Json;
using Model;
using System.IO;
using CustomClient.View;

namespace CustomClient.JavaScriptV8.Module
{
    /// <summary>
    /// 快捷语
    /// </summary>
    public class QuickMsgModule : IV8EngineRegister
    {
        public void Register(JSObject @object)
        {
            // Each call below adds one function to this object, and the page sees them as
            // GetAllGroups, SaveGroup, DelGroup, SaveMsg, DelMsg, OpenFile and GetAllPublicGroups.
            var JS = @object.AddObject("V8QuickMsg");
            Get_AllGroupsData(JS);
            Save_Group(JS);
            Del_Group(JS);
            Save_Msg(JS);
            Del_Msg(JS);
            Open_Dialog(JS);
            Get_AllPublicGroupsData(JS);
        }

        #region 获取所有快捷分组数据
        /// <summary>
        /// 获取所有快捷分组数据
        /// </summary>
        /// <param name="jfunc"></param>
        private void Get_AllGroupsData(JSObject jfunc)
        {
            var callFunc = jfunc.AddFunction("GetAllGroups");
            callFunc.Execute += async (sender, args) =>
            {
                try
                {
                    // The context is captured on the calling thread so the background task below
                    // can still invoke the callback in it; every handler in this file does the
                    // same.
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);//js回调代码
                    await Task.Factory.StartNew(() =>
                    {
                        var resp = ApiClient.Instance.Get($"{App.WebApiPath}quickmsg/get/all");
                        if (resp.ServerMsg.Success)
                        {
                            // The server's Context payload is serialized again to a JSON string
                            // because the callback receives a string; on failure the page gets the
                            // literal "false" instead.
                            var data = JsonConvert.SerializeObject(resp.ServerMsg.Context);
                            V8CallBack.CallBack(v8Context, callback, data);
                        }
                        else
                        {
                            global::Common.MyLog.LogE(resp.ServerMsg.ErrContext);
                            V8CallBack.CallBack(v8Context, callback, "false");
                        }
                    });
                }
                catch (Exception ex)
                {
                    // Any exception, including one rethrown by awaiting the task, is logged here,
                    // and the page then gets no callback.
                    global::Common.MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }

            };
        }


        /// <summary>
        /// 获取所有公共快捷语分组与内容
        /// </summary>
        /// <param name="jfunc"></param>
        private void Get_AllPublicGroupsData(JSObject jfunc)
        {
            var callFunc = jfunc.AddFunction("GetAllPublicGroups");
            callFunc.Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);//js回调代码
                    await Task.Factory.StartNew(() =>
                    {
                        // Same flow as GetAllGroups, only against the public quick-reply endpoint.
                        var resp = ApiClient.Instance.Get($"{App.WebApiPath}publicquickmsg/get/all");
                        if (resp.ServerMsg.Success)
                        {
                            var data = JsonConvert.SerializeObject(resp.ServerMsg.Context);
                            V8CallBack.CallBack(v8Context, callback, data);
                        }
                        else
                        {
                            global::Common.MyLog.LogE(resp.ServerMsg.ErrContext);
                            V8CallBack.CallBack(v8Context, callback, "false");
                        }
                    });
                }
                catch (Exception ex)
                {
                    global::Common.MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }
        #endregion


        #region 新建/编辑快捷分组
        /// <summary>
        /// 新建/编辑快捷分组
        /// </summary>
        /// <param name="jfunc"></param>
        private void Save_Group(JSObject jfunc)
        {
            var callFunc = jfunc.AddFunction("SaveGroup");
            callFunc.Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);//js回调代码
                    // Arguments are positional: 0 is the group id and 1 the group name, and any
                    // function argument is taken as the callback.
                    var Id = args.Arguments[0].IntValue;
                    var QuickMsgGroupName = args.Arguments[1].StringValue;
                    await Task.Factory.StartNew(() =>
                    {
                        var resp = ApiClient.Instance.Post($"{App.WebApiPath}quickmsg/save/group", new QuickMsgGroupRequestViewModel()
                        {
                            Id = Id,
                            QuickMsgGroupName = QuickMsgGroupName
                        });
                        if (!resp.ServerMsg.Success)
                        {
                            // Save failures are shown to the user as a toast as well as logged,
                            // and the callback still runs with the success flag in both cases.
                            Index._index.JsToast(false, resp.ServerMsg.ErrContext);
                            global::Common.MyLog.LogE(resp.ServerMsg.ErrContext);
                        }
                        V8CallBack.CallBack(v8Context, callback, resp.ServerMsg.Success.ConvertToString());
                    });
                }
                catch (Exception ex)
                {
                    global::Common.MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }

            };
        }
        #endregion

        #region 删除快捷分组
        /// <summary>
        /// 删除快捷分组
        /// </summary>
        /// <param name="jfunc"></param>
        private void Del_Group(JSObject jfunc)
        {
            var callFunc = jfunc.AddFunction("DelGroup");
            callFunc.Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);//js回调代码
                    var id = args.Arguments[0].IntValue;
                    await Task.Factory.StartNew(() =>
                    {
                        // The id is sent as a query string parameter on a GET; failures are only
                        // logged, with no toast, and the callback still receives the flag.
                        var resp = ApiClient.Instance.Get($"{App.WebApiPath}quickmsg/del/group?id={id}");
                        if (!resp.ServerMsg.Success)
                        {
                            global::Common.MyLog.LogE(resp.ServerMsg.ErrContext);
                        }
                        V8CallBack.CallBack(v8Context, callback, resp.ServerMsg.Success.ConvertToString());
                    });
                }
                catch (Exception ex)
                {
                    global::Common.MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }
        #endregion


        #region 新建/编辑快捷语
        /// <summary>
        /// 新建/编辑快捷语
        /// </summary>
        /// <param name="jfunc"></param>
        private void Save_Msg(JSObject jfunc)
        {
            var callFunc = jfunc.AddFunction("SaveMsg");
            callFunc.Execute += async (sender, args) =>
            {
                var v8Context = CfrV8Context.GetCurrentContext();
                var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);//js回调代码
                try
                {
                    // Positions: 0 is the message id, 1 the message name, 2 the group id, and 3 a
                    // JSON array of child items, each with a Type and a Context.
                    var Id = args.Arguments[0].IntValue;
                    var QuickMsgName = args.Arguments[1].StringValue;
                    var QuickMsgGroupId = string.IsNullOrEmpty(args.Arguments[2].IntValue.ToString()) ? 0 : args.Arguments[2].IntValue;
                    var Content = args.Arguments[3].StringValue;
                    // Malformed JSON throws here and ends the handler in the catch below, which
                    // answers False; a JSON null gives a null list, which skips the upload loop and is
                    // posted as it is.
                    var Childs = JsonConvert.DeserializeObject<List<QuickMsgChildRequestViewModel>>(Content);
                    if (Childs != null)
                    {
                        foreach (var item in Childs)
                        {

                            // Type 1 is an image. A Context already containing ".png" or ".jpg" is
                            // kept as it is, and anything else is treated as a base64 data URL and
                            // uploaded.
                            if (item.Type == (int)ContentType.PNG)
                            {
                                if (item.Context.ToLower().IndexOf(".png") == -1 &&
                                    item.Context.ToLower().IndexOf(".jpg") == -1)
                                {
                                    // The pattern strips the data URL header, so
                                    // "data:image/jpeg;base64,<data>" becomes "<data>", leaving
                                    // bare base64 for decoding; text that is not valid base64
                                    // makes FromBase64String throw, and the outer catch logs it
                                    // and answers False.
                                    var reg = new Regex(@"data:image/(.*);base64,");
                                    var base64 = reg.Replace(item.Context, "");
                                    // The upload gets a fresh GUID name without dashes plus
                                    // ".png", whatever the source format, and the value UploadFile
                                    // returns replaces Context.
                                    item.Context = global::Common.QiNiuProvider.UploadFile(Convert.FromBase64String(base64), $@"{Guid.NewGuid().ToString().Replace("-", "")}.png");
                                }
                            }
                            else if (item.Type == (int)ContentType.Mp4 && item.Context.ToLower().IndexOf(".mp4") == -1) //视频
                            {
                                var reg = new Regex(@"data:video/(.*);base64,");
                                var base64 = reg.Replace(item.Context, "");
                                item.Context = global::Common.QiNiuProvider.UploadFile(Convert.FromBase64String(base64), $@"{Guid.NewGuid().ToString().Replace("-", "")}.mp4");
                            }
                        }
                    }
             
        
                    // The uploads above run before this task starts, on the handler's own thread,
                    // and only the save request runs in the background.
                    await Task.Factory.StartNew(() =>
                    {
                        // Childs goes to the server with uploaded items now holding UploadFile's
                        // result and all other items as the page sent them.
                        var resp = ApiClient.Instance.Post($"{App.WebApiPath}quickmsg/save/msg", new QuickMsgRequestViewModel()
                        {
                            Id = Id,
                            QuickMsgName = QuickMsgName,
                            QuickMsgGroupId = QuickMsgGroupId,
                            Childs = Childs,
                        });
                        if (!resp.ServerMsg.Success)
                        {
                            Index._index.JsToast(false, resp.ServerMsg.ErrContext);
                            global::Common.MyLog.LogE(resp.ServerMsg.ErrContext);
                        }
                        V8CallBack.CallBack(v8Context, callback, resp.ServerMsg.Success.ConvertToString());
                    });
                }
                catch (Exception ex)
                {
                    global::Common.MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                    V8CallBack.CallBack(v8Context, callback, "False");
                }

            };
        }
        #endregion

        #region 删除快捷语
        /// <summary>
        /// 删除快捷语
        /// </summary>
        /// <param name="jfunc"></param>
        private void Del_Msg(JSObject jfunc)
        {
            var callFunc = jfunc.AddFunction("DelMsg");
            callFunc.Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);//js回调代码
                    var id = args.Arguments[0].IntValue;
                    await Task.Factory.StartNew(() =>
                    {
                        // Works like DelGroup: a GET with the id in the query string, where
                        // failures are only logged.
                        var resp = ApiClient.Instance.Get($"{App.WebApiPath}quickmsg/del/msg?id={id}");
                        if (!resp.ServerMsg.Success)
                        {
                            global::Common.MyLog.LogE(resp.ServerMsg.ErrContext);
                        }
                        V8CallBack.CallBack(v8Context, callback, resp.ServerMsg.Success.ConvertToString());
                    });
                }
                catch (Exception ex)
                {
                    global::Common.MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }
        #endregion

        #region 调用文件管理器

        private void Open_Dialog(JSObject jfunc)
        {
            var callFunc = jfunc.AddFunction("OpenFile");
            callFunc.Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);//js回调代码
                    // Argument 0 picks the kind: 1 for image, 2 for audio and 3 for video; any
                    // other value leaves the filter unset and, once a file is picked, produces no
                    // callback.
                    var type = args.Arguments[0].IntValue;
                    System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
                    if (type.Equals(1)) //图片
                    {
                        ofd.Filter = "图片文件|*.JPG;*.PNG";
                    }
                    else if (type.Equals(2))  //音频
                    {
                        ofd.Filter = "音频文件 |*.mp3";
                    }
                    else if (type.Equals(3)) //视频
                    {
                        ofd.Filter = "视频文件 |*.mp4";
                    }
                    ofd.ValidateNames = true;
                    ofd.CheckPathExists = true;
                    ofd.CheckFileExists = true;
                    // The callback is never called when the dialog is cancelled.
                    if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        var path = ofd.FileName;
                        var f = new FileInfo(path);
                        // Size limits go by the chosen file name, not by the requested kind. A
                        // name containing ".png" or ".jpg" is capped at 1048576 * 4 = 4194304
                        // bytes, so a 5,000,000-byte photo is refused with a toast and no
                        // callback.
                        if (ofd.FileName.ToLower().Contains(".png") || ofd.FileName.ToLower().Contains(".jpg"))
                        {
                            if (f.Length > 1048576 * 4)
                            {
                                Index._index.JsToast(false, "图片不允许超过4MB");
                                return;
                            }
                        }

                        // Names containing ".mp4" are capped at 1048576 * 10 = 10485760 bytes, and
                        // audio files have no limit here.
                        if (ofd.FileName.ToLower().Contains(".mp4")&& f.Length > 1048576 * 10)
                        {
                            Index._index.JsToast(false, "视频不允许超过10MB");
                            return;
                        }
                       
                        // The file's base64 text is wrapped in a data URL whose header follows the
                        // requested kind. Images are always labelled image/png, even for a JPG,
                        // and SaveMsg strips the header again before uploading.
                        var base64 = FileHelper.GetFileBase64(path);
                        if (type.Equals(1))  //图片
                        {
                            V8CallBack.CallBack(v8Context, callback, $"data:image/png;base64,{base64}");
                        }
                        else if (type.Equals(2))  //音频
                        {
                            V8CallBack.CallBack(v8Context, callback, $"data:audio/mp3;base64,{base64}");
                        }
                        else if (type.Equals(3))  //视频
                        {
                            V8CallBack.CallBack(v8Context, callback, $"data:video/mp4;base64,{base64}");
                        }
                    }
                }
                catch (Exception ex)
                {
                    global::Common.MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        #endregion
    }
}
