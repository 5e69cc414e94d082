/*
 * Exposes a V8Message object to the embedded page. Its functions send chat messages of several
 * kinds, drive voice recording, screenshots and the clipboard, mark chats as read and fetch older
 * messages. Every send path builds a MessageModel, serializes it into a SocketMsg with the Send
 * action for SocketClient._client, and then passes the same model to SendMsg, which HTML-encodes
 * it and pushes it into the page through getmessage so the operator sees it at once. Text goes
 * through CheckBanWord first: a hit stops the send, shows a toast and reports the match to the
 * banword/add endpoint. Media is uploaded with QiNiuProvider.UploadFile, and the returned value
 * becomes the message content. Recording spans StartRecord and EndRecord, which share the
 * recipient through instance fields, and most sends finish with CheckSendTime.
 */
using _SCREEN_CAPTURE;
using Chromium.Remote;
using Chromium.WebBrowser;
using Common;
using CustomClient.AppData;
using CustomClient.Common;
using CustomClient.Utils;
using Model;
using Model.Enum;
using Model.protobuf;
using Model.Request;
using Model.Response;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CustomClient.JavaScriptV8.Module
{
    /// <summary>
    /// One instance holds the recording fields below, so a second StartRecord before EndRecord
    /// replaces the recipient and file name of the pending recording.
    /// </summary>
    public class MessageModule : IV8EngineRegister
    {
        /// <summary>
        /// Returns the number of waveform output devices; CheckSoundCard needs it to be above zero.
        /// </summary>
        [DllImport("Winmm.dll")]
        public static extern int waveOutGetNumDevs();

        /// <summary>
        /// Returns the number of MIDI output devices, the second count CheckSoundCard requires.
        /// </summary>
        [DllImport("Winmm.dll")]
        public static extern int midiOutGetNumDevs();
        //录音消息存储字段
        private string _RecordMyWxid = "";
        /// <summary>
        /// Set by StartRecord and read by EndRecord before its worker task, so a recording started
        /// meanwhile cannot redirect the one being sent. EndRecord takes no chat arguments, so these
        /// fields are the only link between the start and the end of a recording.
        /// </summary>
        private string _RecordFriendWxid = "";
        private string _RecordIMEI = "";
        /// <summary>
        /// Holds a bare GUID base name with no extension. StartRecord gives the recorder this name
        /// plus ".wav", EndRecord reads this name plus ".mp3" from App.CacheFile and writes this
        /// name plus ".amr" beside it.
        /// </summary>
        private string _Mp3File = "";

        /// <summary>
        /// 引擎
        /// </summary>
        /// <param name="object"></param>
        public void Register(JSObject @object)
        {
            // Each call below attaches one function to this object, and the page calls it as, for
            // example, V8Message.SendMsgText(...). The registered names can differ from the C#
            // method names: the recording ones are StartRecord, EndRecord and StopRecord, and
            // paging is PageShowMore.
            var register = @object.AddObject("V8Message");
            SendQuickMsg(register);
            SendMsgText(register);
            SendMsgTextFile(register);
            SendMsgFile(register);
            SendMsgImageText(register);
            SendMsgLink(register);
            Paste(register);
            ScreenShot(register);
            PastText(register);
            Regsiter_StartRecord(register);
            Regsiter_EndRecord(register);
            Regsiter_StopRecord(register);

            Page_ShowMore(register);
            ChangeNoRead(register);
            //发送隐藏窗体
            ShotHide(register);
            //判断隐藏窗体是否活动
            GetShotHide(register);
        }

        #region 其他消息
        /// <summary>
        /// 发送给个人截图
        /// </summary>
        /// <param name="jfunc"></param>
        private void ScreenShot(JSObject jfunc)
        {
            // The callback is whichever argument is a function, not a fixed position; with none,
            // FirstOrDefault yields null and that null is what V8CallBack receives.
            jfunc.AddFunction("ScreenShot").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    // The marker file written by ShotHide(true) asks for the main window to be
                    // minimized before capturing. The one-second sleep blocks this handler so the
                    // window has time to minimize before the capture form appears.
                    if (File.Exists(Local.HideForm))
                    {
                        Index._index.WindowState = FormWindowState.Minimized;
                        Thread.Sleep(1000);
                    }
                    // A fresh capture form is made per call. Its result does not come back here;
                    // it arrives through the captureSuccess event, which FrmC_captureSuccess
                    // forwards to the main form.
                    var frmC = new FrmCapture();
                    //this is the place we subscribe to the event and give it a method to accept the data when its done  
                    frmC.captureSuccess += FrmC_captureSuccess;

                    // Show is non-modal, so the callback below reports "true" once the capture
                    // form has opened, not once the capture has finished.
                    frmC.Show();
                    V8CallBack.CallBack(v8Context, callback, "true");
                }
                catch (Exception e)
                {
                    // As in every handler here, an exception is only logged, and the page callback
                    // is not called on that path.
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }


        private void ShotHide(JSObject jfunc)
        {
            // Keeps the hide-window choice as the presence of a file at Local.HideForm. The file
            // outlives the process and is read both by ScreenShot and by GetShotHide.
            jfunc.AddFunction("ShotHide").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();

                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    // A true first argument creates the marker. FileMode.OpenOrCreate leaves an
                    // existing file untouched, and the empty using block closes the handle
                    // immediately, so the file is not left open.
                    if (args.Arguments[0].BoolValue)
                    {
                        using (FileStream fs = new FileStream(Local.HideForm, FileMode.OpenOrCreate)) { }
                    }
                    else
                    {
                        // Deleting only when the file exists makes a repeated false call harmless.
                        if (File.Exists(Local.HideForm))
                        {
                            File.Delete(Local.HideForm);
                        }
                    }
                    V8CallBack.CallBack(v8Context, callback, "true");
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }

        private void GetShotHide(JSObject jfunc)
        {
            jfunc.AddFunction("GetShotHide").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();

                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    // The answer is the string "true" or "false" rather than a JS boolean,
                    // matching the other callbacks in this module.
                    if (File.Exists(Local.HideForm))
                    {
                        V8CallBack.CallBack(v8Context, callback, "true");
                    }
                    else
                    {
                        V8CallBack.CallBack(v8Context, callback, "false");
                    }
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }

        /// <summary>
        /// Runs when a FrmCapture started by ScreenShot raises captureSuccess. It hands the capture
        /// to the main form first, then restores the window if ScreenShot had minimized it.
        /// </summary>
        private void FrmC_captureSuccess()
        {
            Index._index.captureSuccess();
            if (Index._index.WindowState == FormWindowState.Minimized)
            {
                Index._index.WindowState = FormWindowState.Normal;
            }
        }

        private void PastText(JSObject jfunc)
        {
            jfunc.AddFunction("PastText").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    // Copies the first argument's text to the clipboard. Clipboard.SetText throws
                    // for null or empty text, and that exception lands in the log below.
                    Clipboard.SetText(args.Arguments[0].StringValue);
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }


        /// <summary>
        /// 从剪切板粘贴数据
        /// </summary>
        /// <param name="jfunc"></param>
        private void Paste(JSObject jfunc)
        {
            jfunc.AddFunction("Paste").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    ImageTextModel model = new ImageTextModel();
                    // An image wins over text: when the clipboard holds both, only the image is
                    // returned. The reply is ImageTextModel JSON, either Type 1 with base64 image
                    // data or Type 0 with the text, and SendMsgTextFile reads these same Type
                    // codes back.
                    if (Clipboard.ContainsImage())
                    {
                        var img = Clipboard.GetImage();
                        model.Type = 1;
                        model.Content = img.ImageToBase64String();
                        V8CallBack.CallBack(v8Context, callback, JsonConvert.SerializeObject(model));
                    }
                    else if (Clipboard.ContainsText())
                    {
                        var text = Clipboard.GetText();
                        model.Type = 0;
                        model.Content = text;
                        V8CallBack.CallBack(v8Context, callback, JsonConvert.SerializeObject(model));
                    }
                    else
                    {
                        // For any other clipboard format the page gets an empty string instead of
                        // JSON, and the operator also sees a toast.
                        V8CallBack.CallBack(v8Context, callback, "");
                        Index._index.JsToast(false, "不支持的粘贴格式");
                    }
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }


        /// <summary>
        /// 发送快捷消息
        /// </summary>
        /// <param name="jfunc"></param>
        private void SendQuickMsg(JSObject jfunc)
        {
            // The arguments are my id, friend id, device IMEI and a JSON array of
            // QuickMsgChildRequestViewModel. Each child becomes its own message.
            jfunc.AddFunction("SendQuickMsg").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string myWxid = args.Arguments[0].StringValue;
                    string friendWxid = args.Arguments[1].StringValue;
                    string deviceIMEI = args.Arguments[2].StringValue;
                    var Childs = JsonConvert.DeserializeObject<List<QuickMsgChildRequestViewModel>>(args.Arguments[3].StringValue);
                    // A null or empty list sends nothing and calls no callback.
                    if (Childs != null && Childs.Count > 0)
                    {
                        // The children are sent on one worker task in list order, and the handler
                        // awaits the whole loop.
                        await Task.Factory.StartNew(() =>
                        {
                            foreach (var model in Childs)
                            {
                                // Only text children are checked. A banned one reports "true" and
                                // skips just that child, so the remaining children of the quick
                                // reply are still sent.
                                if (model.Type == (int)ContentType.Text)
                                {
                                    //检查是否含有禁词
                                    if (CheckBanWord(model.Context, myWxid, friendWxid))
                                    {
                                        V8CallBack.CallBack(v8Context, callback, "true");
                                        continue;
                                    }
                                }

                                // The model is built directly rather than through AddText, so
                                // quick-reply text is always plain Text and never carries group
                                // member ids.
                                MessageModel msg = new MessageModel()
                                {
                                    ServiceGuid = Guid.NewGuid().ToString(),
                                    UserName = App.UserName,
                                    MyWxId = myWxid,
                                    FriendWxId = friendWxid,
                                    Content = model.Context,
                                    Type = (ContentType)model.Type,
                                    Pos = SocketPos.Send,
                                    DeviceIMEI = deviceIMEI
                                };
                                SocketMsg s = new SocketMsg()
                                {
                                    action = SocketCase.Send,
                                    context = JsonConvert.SerializeObject(msg)
                                };
                                SocketUtils.Send(SocketClient._client, s);
                                // On this path the callback fires only for blocked children, and
                                // CheckSendTime is not called.
                                SendMsg(msg);
                            }
                        });
                    }
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }


        /// <summary>
        /// 发送文本消息
        /// </summary>
        /// <param name="jfunc"></param>
        private void SendMsgText(JSObject jfunc)
        {
            // The arguments are my id, friend id, text, device IMEI and a JSON array of group
            // member ids, which may be empty or "[]".
            jfunc.AddFunction("SendMsgText").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string myWxId = args.Arguments[0].StringValue;
                    string friendWxId = args.Arguments[1].StringValue;
                    string Context = args.Arguments[2].StringValue;
                    string deviceIMEI = args.Arguments[3].StringValue;
                    string chatroomMemberWxIds = args.Arguments[4].StringValue;
                    MessageModel msg = new MessageModel();
                    await Task.Factory.StartNew(() =>
                    {
                        //检查是否含有禁词
                        if (CheckBanWord(Context, myWxId, friendWxId))
                        {
                            // A blocked message also answers "true", so the callback alone does
                            // not tell the page whether the text was sent; the operator learns it
                            // from the toast shown by CheckBanWord.
                            V8CallBack.CallBack(v8Context, callback, "true");
                            return;
                        }
                        // AddText decides between plain Text and SgsText based on the member-id
                        // argument.
                        msg = AddText(myWxId, friendWxId, Context, deviceIMEI, chatroomMemberWxIds);
                        SocketMsg s = new SocketMsg()
                        {
                            action = SocketCase.Send,
                            context = JsonConvert.SerializeObject(msg)
                        };
                        // The socket payload is serialized before SendMsg runs. SendMsg changes
                        // msg in place, so its HTML encoding, <br/> tags and AddTime appear only
                        // in the page echo and never reach the server.
                        SocketUtils.Send(SocketClient._client, s);
                        SendMsg(msg);
                        // Records on App that a send just happened.
                        CheckSendTime();
                        V8CallBack.CallBack(v8Context, callback, "true");
                    });
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }


        /// <summary>
        /// 发送的消息
        /// </summary>
        /// <param name="msg"></param>
        private void SendMsg(MessageModel msg)
        {
            //取显示数据
            msg.AddTime = DateTime.Now;
            // Changes the caller's model in place, which is why every caller serializes for the
            // socket before calling this method.
            msg.SuccessStatus = 2;

            // Null or empty content becomes "", so the replace below and the page script never see
            // null.
            if (string.IsNullOrEmpty(msg.Content))
            {
                msg.Content = "";
            }
            else
            {
                // Only the text kinds are HTML-encoded; URLs and other content pass through as is
                // but still get the newline replacement. For example, Text "a<b" followed by a
                // newline and "c" becomes "a&lt;b<br/>c".
                if (msg.Type == ContentType.Text || msg.Type == ContentType.SgsText || msg.Type == ContentType.Text_File)
                {
                    msg.Content = WebUtility.HtmlEncode(msg.Content);
                }
                msg.Content = msg.Content.Replace("\n", "<br/>");
            }
            // The JSON is spliced directly into the script text as the argument to the page's
            // getmessage function.
            Index._index.ExecuteJavascript("getmessage(" + msg.ConvertJsonStrWithDateTime() + ");");
        }


        private void SendMsgTextFile(JSObject jfunc)
        {
            // Sends a mixed list, in the ImageTextModel form Paste produces, in order: Type 1
            // items become image messages and every other item becomes a text message.
            jfunc.AddFunction("SendMsgTextFile").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string myWxid = args.Arguments[0].StringValue;
                    string friendWxid = args.Arguments[1].StringValue;
                    string strContext = args.Arguments[2].StringValue;
                    string deviceIMEI = args.Arguments[3].StringValue;
                    string chatroomMemberWxIds = args.Arguments[4].StringValue;

                    await Task.Factory.StartNew(() =>
                    {
                        // If strContext deserializes to null, the foreach throws, and the error is
                        // logged without any callback.
                        var contents = JsonConvert.DeserializeObject<List<ImageTextModel>>(strContext);
                        foreach (var item in contents)
                        {
                            MessageModel msg = null;
                            if (item.Type == 1)
                            {
                                string context = string.Empty;
                                if (item.Content.Substring(0, 7) == "http://")
                                {
                                    context = item.Content;
                                }
                                else
                                {
                                    context = QiNiuProvider.UploadFile(Convert.FromBase64String(item.Content), Guid.NewGuid().ToString().Replace("-", "") + ".png");
                                }
                                msg = new MessageModel()
                                {
                                    ServiceGuid = Guid.NewGuid().ToString(),
                                    UserName = App.UserName,
                                    MyWxId = myWxid,
                                    FriendWxId = friendWxid,
                                    Content = context,
                                    Type = ContentType.PNG,
                                    Pos = SocketPos.Send,
                                    DeviceIMEI = deviceIMEI
                                };
                            }
                            else
                            {
                                //检查是否含有禁词
                                if (CheckBanWord(item.Content, myWxid, friendWxid))
                                {
                                    // This return leaves the whole task, so items after a banned
                                    // text are not sent and CheckSendTime is skipped, while items
                                    // before it have already gone. The callback after the await
                                    // still fires, so the page then receives "true" twice.
                                    V8CallBack.CallBack(v8Context, callback, "true");
                                    return;
                                }
                                msg = AddText(myWxid, friendWxid, item.Content, deviceIMEI, chatroomMemberWxIds);
                            }
                            SocketMsg s = new SocketMsg()
                            {
                                action = SocketCase.Send,
                                context = JsonConvert.SerializeObject(msg)
                            };
                            SocketUtils.Send(SocketClient._client, s);
                            SendMsg(msg);
                        }
                        CheckSendTime();
                    });
                    // Runs only after the task completes, so the page hears back once every item
                    // has been sent.
                    V8CallBack.CallBack(v8Context, callback, "true");
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }


        /// <summary>
        /// 发送文件消息
        /// </summary>
        /// <param name="jfunc"></param>
        private void SendMsgFile(JSObject jfunc)
        {
            // The arguments are my id, friend id and device IMEI. The file comes from a modal
            // dialog opened inside the handler.
            jfunc.AddFunction("SendMsgFile").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string myWxid = args.Arguments[0].StringValue;
                    string friendWxid = args.Arguments[1].StringValue;
                    string deviceIMEI = args.Arguments[2].StringValue;

                    string context = "";
                    int type = 0;

                    // The first filter entry lists images, mp3 and mp4, and the second allows any
                    // file, which is then sent as a generic file.
                    OpenFileDialog dialog = new OpenFileDialog
                    {
                        Filter = "选择文件|*.JPG;*.PNG;*.mp3;*.mp4;|所有文件|*.*",
                        ValidateNames = true,
                        CheckPathExists = true,
                        CheckFileExists = true
                    };
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        FileInfo info = new FileInfo(dialog.FileName);
                        string dialogFileName = dialog.FileName;//选择的文件
                        bool isOK = false;
                        // The kind is decided by whether the lowercased full path contains one of
                        // these substrings, not by FileInfo.Extension. For example, C:\a\Photo.PNG
                        // lowercases to a path containing ".png" and takes the media branch.
                        if (dialogFileName.ToLower().Contains(".mp3") ||
                            dialogFileName.ToLower().Contains(".mp4") ||
                            dialogFileName.ToLower().Contains(".jpg") ||
                            dialogFileName.ToLower().Contains(".png") ||
                            dialogFileName.ToLower().Contains(".gif")
                            )
                        {
                            if (dialogFileName.ToLower().Contains(".png") || dialogFileName.ToLower().Contains(".jpg") || dialogFileName.ToLower().Contains(".gif"))
                            {
                                // Images may be at most 4 MB, that is 4,194,304 bytes. A larger
                                // image gets a toast and a return with no callback.
                                if (info.Length > 4 * 1024 * 1024)
                                {
                                    Index._index.JsToast(false, "图片不允许超过4MB");
                                    return;
                                }
                            }
                            if (dialogFileName.ToLower().Contains(".mp4"))
                            {
                                // Video may be at most 10 MB, that is 10,485,760 bytes; a larger
                                // file is rejected the same way.
                                if (info.Length > 10 * 1024 * 1024)
                                {
                                    Index._index.JsToast(false, "视频不允许超过10MB");
                                    return;
                                }
                            }
                            if (dialogFileName.ToLower().Contains(".mp3"))
                            {
                                // The audio length is read from the file itself. Exactly 60
                                // seconds is allowed, and 61 or more is rejected.
                                var record = new NAudioRecorder();
                                int seond = record.GetSeconds(dialogFileName);
                                if (seond > 60)
                                {
                                    Index._index.JsToast(false, "只允许发送60秒以内语音");
                                    return;
                                }
                            }
                            // context and type go in as "" and 0; SendMsgFileBy replaces them for
                            // each recognised extension.
                            SendMsgFileBy(myWxid, friendWxid, deviceIMEI, context, type, dialogFileName);
                            isOK = true;
                        }
                        else
                        {
                            // Other files may be at most 20 MB, that is 20,971,520 bytes, and are
                            // sent as a generic File message.
                            if (info.Length > 20 * 1024 * 1024)
                            {
                                Index._index.JsToast(false, "文件不允许超过20MB");
                                return;
                            }
                            SendMsgCommonFile(myWxid, friendWxid, deviceIMEI, context, type, info);
                            isOK = true;
                        }

                        // Every path that reaches this point has set isOK; all rejections have
                        // already returned without calling back.
                        if (isOK)
                        {
                            V8CallBack.CallBack(v8Context, callback, "true");
                        }

                    }
                    else
                    {
                        // A cancelled dialog answers "false".
                        V8CallBack.CallBack(v8Context, callback, "false");
                    }
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }


        /// <summary>
        /// 发送图片消息
        /// </summary>
        /// <param name="jfunc"></param>
        private void SendMsgImageText(JSObject jfunc)
        {
            // The arguments are my id, friend id, base64 image data and device IMEI. Here the
            // upload runs on the handler thread itself, with no worker task.
            jfunc.AddFunction("SendMsgImageText").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string myWxid = args.Arguments[0].StringValue;
                    string friendWxid = args.Arguments[1].StringValue;
                    string imageBase64 = args.Arguments[2].StringValue;
                    string deviceIMEI = args.Arguments[3].StringValue;
                    // Input that is not valid base64 makes Convert.FromBase64String throw, and the
                    // error is only logged.
                    MessageModel msg = new MessageModel()
                    {
                        ServiceGuid = Guid.NewGuid().ToString(),
                        UserName = App.UserName,
                        MyWxId = myWxid,
                        FriendWxId = friendWxid,
                        Content = QiNiuProvider.UploadFile(Convert.FromBase64String(imageBase64), Guid.NewGuid().ToString().Replace("-", "") + ".png"),
                        Type = ContentType.PNG,
                        Pos = SocketPos.Send,
                        DeviceIMEI = deviceIMEI
                    };
                    SocketMsg s = new SocketMsg()
                    {
                        action = SocketCase.Send,
                        context = JsonConvert.SerializeObject(msg)
                    };
                    SocketUtils.Send(SocketClient._client, s);
                    SendMsg(msg);
                    // Marks the send time on App after the socket send and the page echo.
                    CheckSendTime();
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }


        /// <summary>
        /// 发送链接消息
        /// </summary>
        /// <param name="jfunc"></param>
        private void SendMsgLink(JSObject jfunc)
        {
            // Seven arguments: my id, friend id, device IMEI, image string, title, description and
            // URL.
            jfunc.AddFunction("SendMsgLink").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string myWxid = args.Arguments[0].StringValue;
                    string friendWxid = args.Arguments[1].StringValue;
                    string deviceIMEI = args.Arguments[2].StringValue;
                    string linkImg = args.Arguments[3].StringValue;
                    string linkTitle = args.Arguments[4].StringValue;
                    string linkDescription = args.Arguments[5].StringValue;
                    string linkUrl = args.Arguments[6].StringValue;
                    // The image string has its first 22 characters removed before base64 decoding
                    // below. A string of 22 characters or fewer is answered with an error text
                    // instead of "true", and nothing is sent.
                    if (linkImg.Length <= 22)
                    {
                        V8CallBack.CallBack(v8Context, callback, "图片格式不正确");
                        return;
                    }
                    await Task.Factory.StartNew(() =>
                    {
                        // The link data travels in the Link fields, and Content carries only fixed
                        // placeholder text.
                        MessageModel msg = new MessageModel()
                        {
                            ServiceGuid = Guid.NewGuid().ToString(),
                            UserName = App.UserName,
                            MyWxId = myWxid,
                            FriendWxId = friendWxid,
                            LinkImg = QiNiuProvider.UploadFile(Convert.FromBase64String(linkImg.Substring(22)), Guid.NewGuid().ToString().Replace("-", "") + ".png"),
                            LinkTitle = linkTitle,
                            LinkDescription = linkDescription,
                            LinkUrl = linkUrl,
                            Type = ContentType.Link,
                            Pos = SocketPos.Send,
                            DeviceIMEI = deviceIMEI,
                            Content = "链接"
                        };
                        SocketMsg s = new SocketMsg()
                        {
                            action = SocketCase.Send,
                            context = JsonConvert.SerializeObject(msg)
                        };
                        SocketUtils.Send(SocketClient._client, s);
                        SendMsg(msg);
                        CheckSendTime();
                    });
                    // Runs after the worker task finishes, so "true" means the image was uploaded
                    // and the message was sent.
                    V8CallBack.CallBack(v8Context, callback, "true");
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }


        /// <summary>
        /// 发送文件的处理
        /// </summary>
        /// <param name="myWxid"></param>
        /// <param name="friendWxid"></param>
        /// <param name="deviceIMEI"></param>
        /// <param name="context"></param>
        /// <param name="type"></param>
        /// <param name="strFileName"></param>
        private void SendMsgFileBy(string myWxid, string friendWxid, string deviceIMEI, string context, int type, string strFileName)
        {
            // context and type are only starting values; each extension branch below replaces both
            // before the model is built.
            try
            {
                // JPG and PNG both upload under a ".png" name with type PNG. GIF keeps its ".gif"
                // name but is also sent with type PNG.
                if (strFileName.ToLower().IndexOf(".jpg") != -1 || strFileName.ToLower().IndexOf(".png") != -1)
                {
                    context = QiNiuProvider.UploadFile(strFileName, Guid.NewGuid().ToString().Replace("-", "") + ".png");
                    type = (int)ContentType.PNG;
                }
                else if (strFileName.ToLower().Contains(".gif"))
                {
                    context = QiNiuProvider.UploadFile(strFileName, Guid.NewGuid().ToString().Replace("-", "") + ".gif");
                    type = (int)ContentType.PNG;
                }
                else if (strFileName.ToLower().Contains(".mp3"))
                {
                    // MP3 is converted into a GUID-named AMR file in App.CacheFile, and that file
                    // is uploaded under a second, separate GUID name.
                    string strAmrFileName = App.CacheFile + Guid.NewGuid().ToString().Replace("-", "") + ".amr";
                    //兼容转AMR
                    bool success = SilkProvider.GetInstance().ConvertMp3ToAmr(strFileName, strAmrFileName);
                    // When conversion fails nothing is uploaded and context keeps the value passed
                    // in, while type is still set to AMR below.
                    if (success)
                    {
                        string amrFileSaveName = Guid.NewGuid().ToString().Replace("-", "") + ".amr";
                        context = QiNiuProvider.UploadFile(strAmrFileName, amrFileSaveName);
                        // The converted copy is deleted five seconds later on its own task. A
                        // failed delete is swallowed, so the file may stay in the cache.
                        new Task(() =>
                        {
                            Thread.Sleep(5000);
                            try
                            {
                                File.Delete(strAmrFileName);
                            }
                            catch (Exception e)
                            {
                            }
                        }).Start();
                    }
                    type = (int)ContentType.AMR;
                }
                else if (strFileName.ToLower().Contains(".mp4"))
                {
                    // MP4 uploads under a ".mp4" name with type Mp4.
                    context = QiNiuProvider.UploadFile(strFileName, Guid.NewGuid().ToString().Replace("-", "") + ".mp4");
                    type = (int)ContentType.Mp4;
                }
                MessageModel msg = new MessageModel()
                {
                    ServiceGuid = Guid.NewGuid().ToString(),
                    UserName = App.UserName,
                    MyWxId = myWxid,
                    FriendWxId = friendWxid,
                    Content = context,
                    Type = (ContentType)type,
                    Pos = SocketPos.Send,
                    DeviceIMEI = deviceIMEI
                };
                SocketMsg s = new SocketMsg()
                {
                    action = SocketCase.Send,
                    context = JsonConvert.SerializeObject(msg)
                };
                // Socket first, then the page echo, then the send time: the same order as the
                // other send paths.
                SocketUtils.Send(SocketClient._client, s);
                SendMsg(msg);
                CheckSendTime();
            }
            catch (Exception e)
            {
                MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
            }

        }

        /// <summary>
        /// 处理其他文件
        /// </summary>
        /// <param name="myWxid"></param>
        /// <param name="friendWxid"></param>
        /// <param name="deviceIMEI"></param>
        /// <param name="context"></param>
        /// <param name="type"></param>
        /// <param name="fileInfo"></param>
        private void SendMsgCommonFile(string myWxid, string friendWxid, string deviceIMEI, string context, int type, FileInfo fileInfo)
        {
            // The upload name is a GUID without hyphens plus the original extension.
            // FileInfo.Extension includes the dot, so "report.docx" is uploaded as a 32-hex-digit
            // name ending in ".docx"; a file with no extension gets the bare GUID.
            try
            {
                //file
                if (!string.IsNullOrEmpty(fileInfo.Extension))
                {
                    context = QiNiuProvider.UploadFile(fileInfo.FullName, Guid.NewGuid().ToString().Replace("-", "") + fileInfo.Extension);
                }
                else
                {
                    context = QiNiuProvider.UploadFile(fileInfo.FullName, Guid.NewGuid().ToString().Replace("-", ""));
                }
                MessageModel msg = new MessageModel()
                {
                    ServiceGuid = Guid.NewGuid().ToString(),
                    UserName = App.UserName,
                    MyWxId = myWxid,
                    FriendWxId = friendWxid,
                    Content = context,
                    Type = ContentType.File,
                    Pos = SocketPos.Send,
                    DeviceIMEI = deviceIMEI,
                    FileName = fileInfo.Name
                };
                // FileName carries the original name so the receiver keeps it, while Content holds
                // the value returned by the upload.
                SocketMsg s = new SocketMsg()
                {
                    action = SocketCase.Send,
                    context = JsonConvert.SerializeObject(msg)
                };
                SocketUtils.Send(SocketClient._client, s);
                // FileType is set after serialization, so it reaches only the page echo and not
                // the socket message.
                msg.FileType = ConvertFileType(fileInfo.Name);
                SendMsg(msg);
                CheckSendTime();
            }
            catch (Exception e)
            {
                MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
            }
        }

        /// <summary>
        /// 获取文件类型
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private int ConvertFileType(string url)
        {
            // Takes the text after the last dot. A name without a dot yields the whole name, which
            // falls to the default 0.
            string trueUrl = url.Split('.').LastOrDefault();
            // The match is case-sensitive: "a.docx" gives 2, but "A.DOCX" gives 0.
            switch (trueUrl)
            {
                case "doc":
                case "docx":
                    {
                        return (int)FileType.Word;
                    }
                case "xls":
                case "xlsx":
                    {
                        return (int)FileType.Excel;
                    }
                case "pdf":
                    {
                        return (int)FileType.Pdf;
                    }
                case "rar":
                case "zip":
                    {
                        return (int)FileType.Zip;
                    }
                case "txt":
                    {
                        return (int)FileType.Txt;
                    }
                case "ppt":
                case "pptx":
                    {
                        return (int)FileType.Ppt;
                    }
                default:
                    {
                        return (int)FileType.File;
                    }
            }
        }

        /// <summary>
        /// Builds an unsent text message. A null or empty member list, or the literal "[]", gives
        /// plain Text. Otherwise it is SgsText with the ids joined by commas, so ["a","b"] becomes
        /// ChatroomMemberWxId "a,b".
        /// </summary>
        private MessageModel AddText(string myWxId, string friendWxId, string Context, string deviceIMEI, string chatroomMemberWxIds)
        {
            MessageModel msg;
            // This guid is used only in the SgsText branch; the Text branch creates its own.
            string guid = Guid.NewGuid().ToString();
            List<string> chatroomMemberWxId = new List<string>();
            if (BaseClass.IsNull(chatroomMemberWxIds) || chatroomMemberWxIds == "[]")
            {
                msg = new MessageModel()
                {
                    ServiceGuid = Guid.NewGuid().ToString(),
                    UserName = App.UserName,
                    MyWxId = myWxId,
                    FriendWxId = friendWxId,
                    Content = Context,
                    Type = ContentType.Text,
                    Pos = SocketPos.Send,
                    DeviceIMEI = deviceIMEI
                };
            }
            else
            {
                // The member list arrives as a JSON array string and is stored comma-joined.
                chatroomMemberWxId = JsonConvert.DeserializeObject<List<string>>(chatroomMemberWxIds);
                msg = new MessageModel()
                {
                    ServiceGuid = guid,
                    UserName = App.UserName,
                    MyWxId = myWxId,
                    FriendWxId = friendWxId,
                    Content = Context,
                    Type = ContentType.SgsText,
                    Pos = SocketPos.Send,
                    DeviceIMEI = deviceIMEI,
                    ChatroomMemberWxId = string.Join(",", chatroomMemberWxId)
                };
            }

            return msg;
        }

        /// <summary>
        /// 检查禁词,true代表含有禁词
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="myWxId"></param>
        /// <param name="friendWxId"></param>
        /// <returns></returns>
        private bool CheckBanWord(string msg, string myWxId, string friendWxId)
        {
            // Returns true when any ban word occurs in msg. On an exception it logs and returns
            // banned as it stood, so an error after a match still blocks the message, and an error
            // before one lets it through.
            bool banned = false;
            try
            {
                //验证是否含有禁词
                if (!BaseClass.IsNull(App.BanWords) && App.BanWords.Count() > 0)
                {
                    // Matching is a case-insensitive substring test: ban word "abc" blocks
                    // "xxABCyy". A null msg throws here and ends in the catch with false.
                    var b_list = App.BanWords.Where(c => msg.ToLower().Contains(c.Context.ToLower())).ToList();
                    if (b_list.Count() > 0)
                    {
                        banned = true;
                        MyLog.LogI("begin_BanWords");
                        // The toast is shown here, so every caller only needs to stop sending when
                        // this returns true.
                        Index._index.JsToast(false, "您的消息涉及到违禁词，已被系统拦截。");
                        MyLog.LogI("end_BanWords");
                        // Collects the distinct ids of the matches, then takes every ban word
                        // entry with those ids, so each entry sharing a matched id is reported.
                        var ids = b_list.GroupBy(c => c.Id).Select(c => c.Key).ToList();
                        var bandwords = App.BanWords.Where(c => ids.Contains(c.Id)).ToList();
                        string request = App.WebApiPath + "banword/add";
                        // The report's result is not read, so a failed report does not change the
                        // return value. Every caller in this module runs this on a worker task, so
                        // the request does not block the page handler.
                        ApiClient.Instance.Post(request,
                        new AddBanWordListRequestViewModel()
                        {
                            BanWordLists = bandwords.Select(c => new BanWordListRequestViewModel()
                            {
                                MyWxId = myWxId,
                                FriendWxId = friendWxId,
                                Context = msg,
                                BanWordId = c.Id,
                                BanWordContext = c.Context
                            }).ToList()
                        });
                    }
                }

                return banned;
            }
            catch (Exception e)
            {
                MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                return banned;
            }
        }
        #endregion

        /// <summary>
        /// 用户渲染完消息
        /// </summary>
        /// <param name="jfunc"></param>
        private void ChangeNoRead(JSObject jfunc)
        {
            // The arguments are my id and friend id; the page calls this after it has shown a
            // chat's messages.
            jfunc.AddFunction("ChangeNoRead").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string myWxid = args.Arguments[0].StringValue;
                    string friendWxid = args.Arguments[1].StringValue;

                    // An empty id answers "false" without contacting the server.
                    if (BaseClass.IsNull(myWxid) || BaseClass.IsNull(friendWxid))
                    {
                        V8CallBack.CallBack(v8Context, callback, "false");
                        return;
                    }
                    await Task.Factory.StartNew(() =>
                    {
                        // The server call runs on a worker task that the handler awaits.
                        var result = ApiClient.Instance.Post(App.WebApiPath + "message/change/noread", new MessageNoReadRequestViewModel()
                        {
                            MyWxId = myWxid,
                            FriendWxId = friendWxid
                        });
                        // When the server reports failure, only its error text is logged and the
                        // callback is not called.
                        if (!result.ServerMsg.Success)
                        {
                            MyLog.LogE(result.ServerMsg.ErrContext);
                            return;
                        }
                        V8CallBack.CallBack(v8Context, callback, "true");
                    });
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }

        #region 检测声卡以及录音功能
        /// <summary>
        /// 检测声卡设备
        /// </summary>
        private bool CheckSoundCard()
        {
            // Both an output waveform device and a MIDI output device must exist; if either count
            // is zero, this reports no sound card.
            if (waveOutGetNumDevs() > 0 && midiOutGetNumDevs() > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 开始录音
        /// </summary>
        /// <param name="jfunc"></param>
        private void Regsiter_StartRecord(JSObject jfunc)
        {
            // Starts recording for a chat. The page gets an empty string on success or an error
            // text on failure, and the recipient is kept for EndRecord.
            jfunc.AddFunction("StartRecord").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    // Enforces a gap of at least 2 seconds since the last EndRecord, which sets
                    // App.LastRecordTime. A start 1.5 s after an end is refused with a toast and
                    // gets no callback.
                    var second = DateTime.Now - App.LastRecordTime;
                    if (second.TotalSeconds < 2)
                    {
                        Index._index.JsToast(false, "录音间隔时间需大于2秒");
                        return;
                    }
                    string myWxid = args.Arguments[0].StringValue;
                    string friendWxid = args.Arguments[1].StringValue;
                    string deviceIMEI = args.Arguments[2].StringValue;
                    string msg = "";
                    // The checks run in order: sound card, then microphone, then the ids. The
                    // first failure's text goes to the callback.
                    if (!CheckSoundCard())
                    {
                        msg = "系统检测到您当前机器未安装声卡!";
                        V8CallBack.CallBack(v8Context, callback, msg);
                        return;
                    }
                    if (!NAudioRecorder.ExistActiveMicrophone())
                    {
                        msg = "系统检测到当前没有麦克风可用,或者麦克风录制没有开启!";
                        V8CallBack.CallBack(v8Context, callback, msg);
                        return;
                    }
                    if (string.IsNullOrEmpty(myWxid) || string.IsNullOrEmpty(friendWxid))
                    {
                        msg = "参数不允许为空";
                        V8CallBack.CallBack(v8Context, callback, msg);
                        return;
                    }
                    // The recipient is stored only after every check passes, so a refused start
                    // leaves the previous values unchanged.
                    _RecordMyWxid = myWxid;
                    _RecordFriendWxid = friendWxid;
                    _RecordIMEI = deviceIMEI;
                    // Each recording gets a new GUID base name, so its cache files never collide
                    // with earlier recordings.
                    _Mp3File = Guid.NewGuid().ToString();
                    // The recorder receives the .wav name, while EndRecord later looks for an .mp3
                    // with the same base name in App.CacheFile.
                    Index.recorder.SetFileName(_Mp3File + ".wav", 60);
                    Index.recorder.StartRec();
                    // msg is still "" here, which the page reads as success.
                    V8CallBack.CallBack(v8Context, callback, msg);
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }

        /// <summary>
        /// 结束录音发送,直接发送无需倒计时
        /// </summary>
        /// <param name="jfunc"></param>
        private void Regsiter_EndRecord(JSObject jfunc)
        {
            // Takes no chat arguments; it sends to whatever StartRecord last stored in the
            // instance fields.
            jfunc.AddFunction("EndRecord").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    // The end time is stamped before stopping, and StartRecord measures its
                    // 2-second gap from this value.
                    App.LastRecordTime = DateTime.Now;
                    Index.recorder.StopRec();
                    string context = "";
                    // The AMR upload name and the local cache file share the recording's GUID base
                    // name.
                    string mp3File = _Mp3File, myWxid = _RecordMyWxid, friendWxid = _RecordFriendWxid, deviceIMEI = _RecordIMEI;
                    string amrFileSaveName = mp3File + ".amr";
                    string strAmrFileName = App.CacheFile + amrFileSaveName;
                    await Task.Factory.StartNew(() =>
                    {
                        // Converts the recorder's .mp3 in App.CacheFile into the AMR file.
                        bool success = SilkProvider.GetInstance().ConvertMp3ToAmr(App.CacheFile + mp3File + ".mp3", strAmrFileName);
                        if (success)
                        {
                            // Polls every 100 ms until the AMR file is no longer in use. There is
                            // no time limit, so the loop lasts as long as the file stays in use.
                            while (FileHelper.IsFileInUse(strAmrFileName))
                            {
                                Thread.Sleep(100);
                            }
                            // Uploads the file's bytes rather than its path; the returned value
                            // becomes the message content.
                            context = QiNiuProvider.UploadFile(FileHelper.GetFileByte(strAmrFileName), amrFileSaveName);
                            Thread.Sleep(200);
                        }
                        else
                        {
                            // A failed conversion is only logged and no message is sent, yet the
                            // callback after the await still reports "true".
                            MyLog.LogE("文件转换错误");
                            return;
                        }
                        MessageModel msg = new MessageModel()
                        {
                            ServiceGuid = Guid.NewGuid().ToString(),
                            UserName = App.UserName,
                            MyWxId = myWxid,
                            FriendWxId = friendWxid,
                            Content = context,
                            Type = ContentType.AMR,
                            Pos = SocketPos.Send,
                            DeviceIMEI = deviceIMEI
                        };
                        SocketMsg s = new SocketMsg()
                        {
                            action = SocketCase.Send,
                            context = JsonConvert.SerializeObject(msg)
                        };
                        SocketUtils.Send(SocketClient._client, s);
                        // After the socket send, the page echo's content and AudioSize are
                        // replaced by the two values AudioHandle returns for the uploaded content.
                        var result = MsgAudioUtils.AudioHandle(msg.Content);
                        msg.Content = result.Item1;
                        msg.AudioSize = result.Item2;
                        SendMsg(msg);
                    });
                    // Runs after the worker task ends, whether the conversion succeeded or not.
                    V8CallBack.CallBack(v8Context, callback, "true");
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }

        /// <summary>
        /// 中断录音
        /// </summary>
        /// <param name="jfunc"></param>
        private void Regsiter_StopRecord(JSObject jfunc)
        {
            // Cancels a recording without sending anything and asks the page to reset through
            // StopRec().
            jfunc.AddFunction("StopRecord").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    await Task.Factory.StartNew(() =>
                    {
                        // Acts only while the recorder is running, so a stray call is harmless.
                        if (Index.recorder.recording)
                        {
                            // The file name is read before StopRec, and its base name is used to
                            // find the matching .mp3.
                            string filename = Index.recorder.fileName;
                            Index.recorder.StopRec();
                            if (!string.IsNullOrEmpty(filename))
                            {
                                new Task(() =>
                                {
                                    Thread.Sleep(2000);
                                    try
                                    {
                                        // Two seconds later, the .mp3 with the same base name is
                                        // deleted: "abc.wav" maps to "cache//abc.mp3" under the
                                        // current directory, not App.CacheFile. Errors are
                                        // swallowed.
                                        File.Delete(Directory.GetCurrentDirectory() + "//cache//" + filename.Substring(0, filename.LastIndexOf(".")) + ".mp3");
                                    }
                                    catch (Exception e)
                                    {
                                    }
                                }).Start();
                            }
                        }
                    });
                    // The page always receives a fixed success text, even when nothing was
                    // recording.
                    V8CallBack.CallBack(v8Context, callback, "中断成功");
                    // Tells the page script to reset its recording state.
                    Index._index.ExecuteJavascript("StopRec()");
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }
        #endregion


        /// <summary>
        /// 分页获取消息
        /// </summary>
        /// <param name="jfunc"></param>
        public void Page_ShowMore(JSObject jfunc)
        {
            // The arguments are an integer Id, my id and friend id; the reply is a JSON list of
            // older messages.
            jfunc.AddFunction("PageShowMore").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    int Id = args.Arguments[0].IntValue;
                    string MyWxId = args.Arguments[1].StringValue;
                    string FriendWxId = args.Arguments[2].StringValue;
                    await Task.Factory.StartNew(() =>
                    {
                        string request = App.WebApiPath + "message/show/page";
                        // The Id is sent to message/show/page unchanged, together with both
                        // account ids.
                        var result = ApiClient.Instance.Post(request, new MessagePageRequestViewModel()
                        {
                            Id = Id,
                            MywxId = MyWxId,
                            FriendwxId = FriendWxId
                        });
                        // The server's Context is parsed as a list of messages; a null result
                        // makes ForEach throw, and the error is only logged.
                        var list = JsonConvert.DeserializeObject<List<MessageResponseViewModel>>(result.ServerMsg.Context.ConvertToString());
                        list.ForEach(msg =>
                        {
                            // The same HTML encoding and <br/> replacement as SendMsg, but only
                            // for the text kinds, so other kinds keep their raw content and
                            // newlines.
                            if (msg.Type == (int)ContentType.Text || msg.Type == (int)ContentType.SgsText || msg.Type == (int)ContentType.Text_File)
                            {
                                msg.Context = WebUtility.HtmlEncode(msg.Context).Replace("\n", "<br/>");
                            }
                            // Null content becomes "" after the encoding step, so the page never
                            // receives null.
                            if (string.IsNullOrEmpty(msg.Context))
                            {
                                msg.Context = "";
                            }
                        });
                        // The list is serialized with the same date-aware helper SendMsg uses, so
                        // paged and live messages reach the page in one format.
                        V8CallBack.CallBack(v8Context, callback, list.ConvertJsonStrWithDateTime());
                    });
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }

        /// <summary>
        /// 检查心跳时间
        /// </summary>
        private void CheckSendTime()
        {
            // Marks on App that a send happened and when. It is called after the socket send by
            // most send paths, but not by SendQuickMsg or EndRecord.
            App.IsCheckSend = true;
            App.LastSendTime = DateTime.Now;
        }
    }
}
