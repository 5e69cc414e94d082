/*
 * Exposes a V8GroupMsg object to the embedded page whose functions call the web API under
 * App.WebApiPath and answer through a JavaScript callback. Every handler follows the same path:
 * capture the current V8 context and the first function argument on the calling thread, run the
 * blocking ApiClient request on a pool thread via Task.Factory.StartNew, show a failure toast
 * through Index._index.JsToast where ServerMsg.Success is checked, then hand a string back through
 * V8CallBack.CallBack. SaveMsg and EditAgain first replace inline base64 images and videos with
 * the result of QiNiuProvider.UploadFile before posting. The class keeps no state, so Register is
 * the only call that must happen before the page can use any function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Chromium.Remote;
using Chromium.WebBrowser;
using Common;
using CustomClient.AppData;
using CustomClient.Common;
using CustomClient.Utils;
using Model;
using Model.Enum;
using Model.Request;
using Newtonsoft.Json;

namespace CustomClient.JavaScriptV8.Module
{
	/// <summary>
	/// Stateless, so every handler depends only on its call arguments and the shared
	/// ApiClient.Instance, and calls from the page may overlap freely.
	/// </summary>
	public class GroupSendMsgModule : IV8EngineRegister
    {
        public void Register(JSObject @object) 
        {
            // All functions hang off this single child object, so the page reaches them as members
            // of V8GroupMsg; the order of the calls below does not matter because each adds a
            // differently named function.
            var jfunc = @object.AddObject("V8GroupMsg");
            this.Group_Send_Msg(jfunc);
            this.Group_Save_Msg(jfunc);
            this.Group_Set_Time(jfunc);
            this.Group_Get_Time(jfunc);
            this.Group_Get(jfunc);
            this.Group_Get_FinishNum(jfunc);
            this.Group_Pause(jfunc);
            this.Group_Cancel(jfunc);
            this.Group_Del(jfunc);
            this.Group_Get_Friend(jfunc);
            this.Group_All_Del(jfunc);
            this.Group_Get_Device(jfunc);
            this.Group_Add_Chatroom_Link(jfunc);
            this.Group_Edit_Again(jfunc);
        }

        /// <summary>
        /// 群发消息
        /// </summary>
        /// <param name="jfunc"></param>
        public void Group_Send_Msg(JSObject jfunc)
        {
            // Page passes the task id first and a callback; the callback receives
            // Success.ToString(), which is "True" or "False" with a capital letter, so the page
            // must compare strings, not booleans.
            jfunc.AddFunction("SendMsg").Execute += async (sender, args) =>
            {
                try
                {
                    // Read on the thread running the JS call, before the work moves to a pool
                    // thread, so the reply can still target the page's context.
                    var v8Context = CfrV8Context.GetCurrentContext();
                    // The callback is the first function found anywhere in the argument list, so
                    // its position is not fixed; the other arguments are still read by index.
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    var groupMsgId = args.Arguments[0].StringValue;
                    // Awaiting the task lets an exception thrown inside it be rethrown here and
                    // reach the catch below, which only logs it; in that case the callback is
                    // never invoked.
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Get(App.WebApiPath + "groupsendmsg/send?groupMsgId="+ groupMsgId);
                        if (!result.ServerMsg.Success)
                        {
                            Index._index.JsToast(false, result.ServerMsg.ErrContext);
                        }
                        V8CallBack.CallBack(v8Context, callback, result.ServerMsg.Success.ToString());
                    });


                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        /// <summary>
        /// 暂停子机器人群发
        /// </summary>
        /// <param name="jfunc"></param>
        public void Group_Pause(JSObject jfunc)
        {
            // Same request and reply pattern as SendMsg, against the pause endpoint; the callback
            // gets "True" or "False".
            jfunc.AddFunction("PauseMsg").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    var groupMsgId = args.Arguments[0].StringValue;
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Get(App.WebApiPath + "groupsendmsg/pause?groupMsgId=" + groupMsgId);
                        if (!result.ServerMsg.Success)
                        {
                            Index._index.JsToast(false, result.ServerMsg.ErrContext);
                        }
                        V8CallBack.CallBack(v8Context, callback, result.ServerMsg.Success.ToString());
                    });


                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        /// <summary>
        /// 停止子机器人群发
        /// </summary>
        /// <param name="jfunc"></param>
        public void Group_Cancel(JSObject jfunc)
        {
            // Same pattern against the cancel endpoint; the callback gets "True" or "False".
            jfunc.AddFunction("CancelMsg").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    var groupMsgId = args.Arguments[0].StringValue;
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Get(App.WebApiPath + "groupsendmsg/cancel?groupMsgId=" + groupMsgId);
                        if (!result.ServerMsg.Success)
                        {
                            Index._index.JsToast(false, result.ServerMsg.ErrContext);
                        }
                        V8CallBack.CallBack(v8Context, callback, result.ServerMsg.Success.ToString());
                    });


                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        /// <summary>
        /// Removes one task by its id, with the same toast-on-failure and "True"/"False" reply as
        /// SendMsg.
        /// </summary>
        public void Group_Del(JSObject jfunc)
        {
            jfunc.AddFunction("DelMsg").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    var groupMsgId = args.Arguments[0].StringValue;
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Get(App.WebApiPath + "groupsendmsg/del?groupMsgId=" + groupMsgId);
                        if (!result.ServerMsg.Success)
                        {
                            Index._index.JsToast(false, result.ServerMsg.ErrContext);
                        }
                        V8CallBack.CallBack(v8Context, callback, result.ServerMsg.Success.ToString());
                    });


                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        /// <summary>
        /// 删除任务列表
        /// </summary>
        /// <param name="jfunc"></param>
        public void Group_All_Del(JSObject jfunc)
        {
            // Unlike DelMsg, the single argument is a status rather than a task id, so one call
            // removes every task the server lists under that status.
            jfunc.AddFunction("AllDelMsg").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    var status = args.Arguments[0].StringValue;
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Get(App.WebApiPath + "groupsendmsg/del/status?status=" + status);
                        if (!result.ServerMsg.Success)
                        {
                            Index._index.JsToast(false, result.ServerMsg.ErrContext);
                        }
                        V8CallBack.CallBack(v8Context, callback, result.ServerMsg.Success.ToString());
                    });


                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        /// <summary>
        /// 获取群发好友列表
        /// </summary>
        /// <param name="jfunc"></param>
        public void Group_Get_Friend(JSObject jfunc)
        {
            // Replies in two shapes: the converted Context on success, or the plain error text on
            // failure, so the page has to tell them apart itself.
            jfunc.AddFunction("GetFriend").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    var groupMsgId = args.Arguments[0].StringValue;
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Get(App.WebApiPath + "groupsendmsg/get/friend?groupMsgId="+groupMsgId);
                        if (!result.ServerMsg.Success)
                        {
                            Index._index.JsToast(false, result.ServerMsg.ErrContext);
                            // The early return keeps the callback from firing a second time with
                            // the success payload.
                            V8CallBack.CallBack(v8Context, callback, result.ServerMsg.ErrContext.ToString());
                            return;
                        }

                        V8CallBack.CallBack(v8Context, callback, BaseClass.ConvertToString(result.ServerMsg.Context));
                    });


                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        /// <summary>
        /// 保存群发信息或修改信息
        /// </summary>
        /// <param name="jfunc"></param>
        public void Group_Save_Msg(JSObject jfunc)
        {
            // Arguments by position: JSON array of messages, an integer type, and a JSON array of
            // chat targets, followed somewhere by the callback.
            jfunc.AddFunction("SaveMsg").Execute += async (sender, args) =>
            {
                var v8Context = CfrV8Context.GetCurrentContext();
                var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                try
                {
                    var quickMsg = args.Arguments[0].StringValue;
                    // Forwarded unchanged as the request's Type.
                    var Type = args.Arguments[1].IntValue;
                    var chatIds = args.Arguments[2].StringValue;
                    List<MyFriends> group = new List<MyFriends>();
                    // An empty or null chatIds string leaves group as an empty list rather than
                    // null.
                    if (!string.IsNullOrEmpty(chatIds))
                    group = (List<MyFriends>)JsonConvert.DeserializeObject(chatIds, typeof(List<MyFriends>));
                    // If quickMsg is the JSON text null, quickmsg is null, the upload loop is
                    // skipped and QuickMsgs is posted as null.
                    List<QuickMsgBaseRequestViewModel> quickmsg = JsonConvert.DeserializeObject<List<QuickMsgBaseRequestViewModel>>(quickMsg);
                    if (quickmsg != null)
                    {
                        foreach (var item in quickmsg)
                        {
                            // Type 1 items carry an image, type 3 a video; any other type is
                            // posted exactly as the page sent it.
                            if (item.Type == (int)ContentType.PNG)
                            {
                                // Anything whose lowercased text already contains .png or .jpg is
                                // taken as an existing file reference and left alone; for example
                                // a Context ending in photo.JPG lowers to photo.jpg and skips the
                                // upload.
                                if ((item.Context.ToLower().IndexOf(".png") == -1) && (item.Context.ToLower().IndexOf(".jpg") == -1))
                                {
                                    // Strips the data URL header so only base64 remains:
                                    // "data:image/jpeg;base64,/9j/4AAQ" becomes "/9j/4AAQ". The
                                    // greedy group means a second ";base64," later in the text
                                    // would also be consumed up to its end.
                                    Regex r = new Regex(@"data:image/(.*);base64,");
                                    var img = r.Replace(item.Context, "");
                                    // The upload runs here on the calling thread, before the
                                    // request task starts, so several large items delay the reply;
                                    // the name is 32 hex digits plus .png whatever the decoded
                                    // image format is.
                                    item.Context = QiNiuProvider.UploadFile(Convert.FromBase64String(img), Guid.NewGuid().ToString().Replace("-", "") + ".png");
                                }
                            }
                            else if (item.Type == (int)ContentType.Mp4)
                            {
                                // Same rule as for images: a Context already containing .mp4 in
                                // any case is kept, anything else is decoded and uploaded.
                                if ((item.Context.ToLower().IndexOf(".mp4") == -1))
                                {
                                    Regex r = new Regex(@"data:video/(.*);base64,");
                                    var video = r.Replace(item.Context, "");
                                    item.Context = QiNiuProvider.UploadFile(Convert.FromBase64String(video), Guid.NewGuid().ToString().Replace("-", "") + ".mp4");
                                }
                            }
                        }
                    }

                    // Starts only after every item has been uploaded, so the posted messages hold
                    // the values returned by UploadFile in place of the base64 data.
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Post(App.WebApiPath + "groupsendmsg/save", new GroupSendRequestViewModel
                        {
                            Type = Type,
                            QuickMsgs = quickmsg,
                            ChatIds = group
                        });
                        string context = "无群数据";
                        // Uses Context whenever the call succeeded or Context is present, and
                        // ErrContext only when both are missing; the initial text above is always
                        // overwritten.
                        context = result.ServerMsg.Success || result.ServerMsg.Context != null ? result.ServerMsg.Context.ToString() : result.ServerMsg.ErrContext;
                        if (!result.ServerMsg.Success)
                        {
                            Index._index.JsToast(false, result.ServerMsg.ErrContext);
                        }
                        // Serializing a string yields a JSON string literal, so a Context of 12
                        // reaches the page as "12" with quotes, and the page must JSON.parse it.
                        V8CallBack.CallBack(v8Context, callback, JsonConvert.SerializeObject(context));
                    });


                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                    V8CallBack.CallBack(v8Context, callback, JsonConvert.SerializeObject(ex.Message));
                }
            };
        }

        /// <summary>
        /// 保存群发信息或修改信息
        /// </summary>
        /// <param name="jfunc"></param>
        public void Group_Edit_Again(JSObject jfunc)
        {
            // Same upload and reply flow as SaveMsg, but the arguments are messages, a keep-chat
            // boolean, chat targets and the existing task id, and the post goes to the edit
            // endpoint.
            jfunc.AddFunction("EditAgain").Execute += async (sender, args) =>
            {
                var v8Context = CfrV8Context.GetCurrentContext();
                var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                try
                {
                    var quickMsg = args.Arguments[0].StringValue;
                    // Read with BoolValue, so the page must pass a real boolean here rather than a
                    // string.
                    var isKeepChat = args.Arguments[1].BoolValue;
                    var chatIds = args.Arguments[2].StringValue;
                    var groupMsgId = args.Arguments[3].StringValue;
                    List<MyFriends> group = new List<MyFriends>();
                    if (!string.IsNullOrEmpty(chatIds))
                        group = (List<MyFriends>)JsonConvert.DeserializeObject(chatIds, typeof(List<MyFriends>));
                    List<QuickMsgBaseRequestViewModel> quickmsg = JsonConvert.DeserializeObject<List<QuickMsgBaseRequestViewModel>>(quickMsg);
                    if (quickmsg != null)
                    {
                        foreach (var item in quickmsg)
                        {
                            if (item.Type == (int)ContentType.PNG)
                            {
                                if ((item.Context.ToLower().IndexOf(".png") == -1) && (item.Context.ToLower().IndexOf(".jpg") == -1))
                                {
                                    Regex r = new Regex(@"data:image/(.*);base64,");
                                    var img = r.Replace(item.Context, "");
                                    item.Context = QiNiuProvider.UploadFile(Convert.FromBase64String(img), Guid.NewGuid().ToString().Replace("-", "") + ".png");
                                }
                            }
                            else if (item.Type == (int)ContentType.Mp4)
                            {
                                if ((item.Context.ToLower().IndexOf(".mp4") == -1))
                                {
                                    Regex r = new Regex(@"data:video/(.*);base64,");
                                    var video = r.Replace(item.Context, "");
                                    item.Context = QiNiuProvider.UploadFile(Convert.FromBase64String(video), Guid.NewGuid().ToString().Replace("-", "") + ".mp4");
                                }
                            }
                        }
                    }

                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Post(App.WebApiPath + "groupsendmsg/edit/again", new GroupSendRequestViewModel {
                            IsKeepChat = isKeepChat,
                            QuickMsgs = quickmsg,
                            ChatIds = group,
                            GroupMsgId = int.Parse(groupMsgId)
                        });
                        string context = "无群数据";
                        context = result.ServerMsg.Success || result.ServerMsg.Context != null ? result.ServerMsg.Context.ToString() : result.ServerMsg.ErrContext;
                        if (!result.ServerMsg.Success)
                        {
                            Index._index.JsToast(false, result.ServerMsg.ErrContext);
                        }
                        V8CallBack.CallBack(v8Context, callback, JsonConvert.SerializeObject(context));
                    });


                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                    V8CallBack.CallBack(v8Context, callback, JsonConvert.SerializeObject(ex.Message));
                }
            };
        }

        /// <summary>
        /// 设置发送时间
        /// </summary>
        /// <param name="jfunc"></param>
        public void Group_Set_Time(JSObject jfunc)
        {
            // Takes four integers in this order: message minimum, message maximum, friend minimum,
            // friend maximum; they are posted unchanged and the callback gets "True" or "False".
            jfunc.AddFunction("SetTime").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    var msgMinTime = args.Arguments[0].IntValue;
                    var msgMaxTime = args.Arguments[1].IntValue;
                    var friendMinTime = args.Arguments[2].IntValue;
                    var friendMaxTime = args.Arguments[3].IntValue;

                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Post(App.WebApiPath + "userdic/set", new GroupSetTimeRequestViewModel
                        {
                            MsgMinTime = msgMinTime,
                            MsgMaxTime = msgMaxTime,
                            FriendMinTime = friendMinTime,
                            FriendMaxTime = friendMaxTime
                        });
                        if (!result.ServerMsg.Success)
                        {
                            Index._index.JsToast(false,result.ServerMsg.ErrContext);
                        }
                        V8CallBack.CallBack(v8Context, callback, result.ServerMsg.Success.ToString());
                    });


                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        /// <summary>
        /// 获取发送时间
        /// </summary>
        /// <param name="jfunc"></param>
        public void Group_Get_Time(JSObject jfunc)
        {
            // Takes only a callback; Success is not checked and no toast is shown, so on failure
            // the callback receives whatever Context converts to.
            jfunc.AddFunction("GetTime").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Get(App.WebApiPath + "userdic/get");
                        V8CallBack.CallBack(v8Context, callback, BaseClass.ConvertToString(result.ServerMsg.Context));
                    });


                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        /// <summary>
        /// 获取信息队列
        /// </summary>
        /// <param name="jfunc"></param>
        public void Group_Get(JSObject jfunc)
        {
            // The status argument goes straight into the query string; like GetTime, the converted
            // Context is returned without a success check or toast.
            jfunc.AddFunction("GetQueue").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    var status = args.Arguments[0].StringValue;
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Get(App.WebApiPath + "groupsendmsg/get?status=" + status);
                        V8CallBack.CallBack(v8Context, callback, BaseClass.ConvertToString(result.ServerMsg.Context));
                    });


                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));

                }
            };
        }

        /// <summary>
        /// 获取完成数量
        /// </summary>
        /// <param name="jfunc"></param>
        public void Group_Get_FinishNum(JSObject jfunc)
        {
            // Polls one task's completed count; Success is not checked before returning the
            // converted Context.
            jfunc.AddFunction("GetFinishNum").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    var groupMsgId = args.Arguments[0].StringValue;
                    await Task.Factory.StartNew(() =>
                    {
                        // With an empty or null id no request is made and the callback is never
                        // invoked, so the page gets no reply for that call.
                        if (!string.IsNullOrEmpty(groupMsgId))
                        {
                            var result = ApiClient.Instance.Get(App.WebApiPath + "groupsendmsg/get/finishnum?groupMsgId=" + groupMsgId);
                            V8CallBack.CallBack(v8Context, callback, BaseClass.ConvertToString(result.ServerMsg.Context));
                        }
                    });


                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));

                }
            };
        }

        /// <summary>
        /// 获取任务机器人列表
        /// </summary>
        /// <param name="jfunc"></param>
        public void Group_Get_Device(JSObject jfunc)
        {
            // Returns the devices tied to one task as the converted Context, with no success check
            // or toast.
            jfunc.AddFunction("GetDevice").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    var groupMsgId = args.Arguments[0].StringValue;
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Get(App.WebApiPath + "groupsendmsg/get/device?groupMsgId=" + groupMsgId);
                        V8CallBack.CallBack(v8Context, callback, BaseClass.ConvertToString(result.ServerMsg.Context));
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));

                }
            };
        }

        /// <summary>
        /// 添加群聊链接
        /// </summary>
        /// <param name="jfunc"></param>
        public void Group_Add_Chatroom_Link(JSObject jfunc)
        {
            // Arguments are a device imei and the chat-room link, posted together; the callback
            // gets "True" or "False" and a failure also shows a toast.
            jfunc.AddFunction("AddChatroomLink").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    var imei = args.Arguments[0].StringValue;
                    var link = args.Arguments[1].StringValue;
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Post(App.WebApiPath + "chatroom/add/chatroom/link", new ChatroomMemberRequestViewModel
                        {
                            Imei = imei,
                            Link = link
                        });
                        if (!result.ServerMsg.Success)
                        {
                            Index._index.JsToast(false, result.ServerMsg.ErrContext);
                        }
                         V8CallBack.CallBack(v8Context, callback, result.ServerMsg.Success.ToString());
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));

                }
            };
        }
    }
}
