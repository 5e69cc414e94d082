/*
 * Exposes group-chat operations to the embedded page's JavaScript as functions on one script
 * object, each forwarding a request to the backend and answering through a callback. Every handler
 * follows the same path: it captures the current V8 context and the first function argument, reads
 * the remaining arguments by position, runs a blocking ApiClient call on a pool thread, and passes
 * a result string back with V8CallBack. The handlers are async lambdas on a void event, so the
 * script call returns at once and the outcome arrives only through the callback. Failures are
 * logged, and most write operations also raise a toast through Index._index and answer "false".
 */
using Chromium.Remote;
using Chromium.Remote.Event;
using Chromium.WebBrowser;
using Common;
using CustomClient.AppData;
using CustomClient.Common;
using CustomClient.Utils;
using Model;
using Model.Request;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CustomClient.JavaScriptV8.Module
{
    /// <summary>
    /// 注册微信群
    /// </summary>
    public class ChatroomModule : IV8EngineRegister
    {
        /// <summary>
        /// Called once with the host object. The functions can be reached from script only after
        /// this has run, under the V8Chatroom object it creates.
        /// </summary>
        public void Register(JSObject @object)
        {
            // Every helper below adds its function to this returned object, so the script names
            // are V8Chatroom.GetChatroom, V8Chatroom.CreateChatroom and so on.
            var module = @object.AddObject("V8Chatroom");
            // Registration order has no effect on behaviour, since each helper adds a differently
            // named function.
            Get_Chatroom(module);
            Create_Chatroom(module);
            Exit_Chatroom(module);
            Add_Member(module);
            Delete_Member(module);
            Update_Notice(module);
            Set_ChatroomSaveCon(module);
            Set_ChatroomName(module);
            Set_ChatroomNickName(module);
            Get_ChatroomDetail(module);
            Set_IsShowMemberName(module);
            Get_List(module);
            Get_ChatroomAll(module);
        }

        /// <summary>
        /// 获取群
        /// </summary>
        public void Get_Chatroom(JSObject jfunc) => jfunc.AddFunction("GetChatroom").Execute +=
            new CfrV8HandlerExecuteEventHandler(async (sender, args) =>
            {
                // Paged group query. The arguments are a JSON array of account ids, a page number
                // and a page size, plus a callback anywhere in the list. Any exception before or
                // inside the background task ends in the catch below, and then no callback is
                // made.
                try
                {
                    // The context is taken here, on the thread running the handler, and carried
                    // into the task so the callback can later run in the page context that made
                    // the call.
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    // The callback is the first argument that is a function, whatever its
                    // position. If none is passed, null is handed on to V8CallBack.
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    // Expected as JSON array text such as ["a","b"]. An empty or null string
                    // becomes an empty list below instead of being parsed.
                    var myWxids = args.Arguments[0].StringValue;
                    var Page = args.Arguments[1].IntValue;
                    var PageSize = args.Arguments[2].IntValue;
                    // Stays empty when the backend reports failure, so in that case the page
                    // receives "" rather than an error message.
                    var resultContext = "";

                    // The HTTP call blocks, so it runs on a pool thread. Awaiting it lets any
                    // exception from the request surface in the catch block.
                    await Task.Factory.StartNew(() =>
                    {
                        // Example: myWxids '["a","b"]', page 1 and page size 20 post MyWxIds
                        // [a,b], Page 1 and Pagesize 20.
                        var responseData = ApiClient.Instance.Post(App.WebApiPath + "chatroom/get/group", new MyWxIdFilterRequestViewModel()
                        {
                            MyWxIds = string.IsNullOrEmpty(myWxids) ? new List<string>() : JsonConvert.DeserializeObject<List<string>>(myWxids),
                            Page = Page,
                            Pagesize = PageSize
                        });
                        if (!responseData.ServerMsg.Success)
                        {
                            MyLog.LogE(responseData.ServerMsg.ErrContext);
                        }
                        else
                        {
                            resultContext = responseData.ServerMsg.Context.ToString();
                        }
                        // Runs on the pool thread in both branches and passes either the server's
                        // context text or the empty string.
                        V8CallBack.CallBack(v8Context, callback, resultContext);
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            });

        /// <summary>
        /// 获取群全部(包括手机)
        /// </summary>
        public void Get_ChatroomAll(JSObject jfunc) => jfunc.AddFunction("GetChatroomAll").Execute +=
            new CfrV8HandlerExecuteEventHandler(async (sender, args) =>
            {
                // Works like GetChatroom but posts to the all-groups endpoint with only the
                // account id list and no paging. The callback argument is still found by type.
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    // Empty input again means an empty id list rather than a parse.
                    var myWxids = args.Arguments[0].StringValue;
                    var resultContext = "";

                    await Task.Factory.StartNew(() =>
                    {
                        var responseData = ApiClient.Instance.Post(App.WebApiPath + "chatroom/get/group/all", new MyWxIdFilterRequestViewModel()
                        {
                            MyWxIds = string.IsNullOrEmpty(myWxids) ? new List<string>() : JsonConvert.DeserializeObject<List<string>>(myWxids),
                        });
                        if (!responseData.ServerMsg.Success)
                        {
                            MyLog.LogE(responseData.ServerMsg.ErrContext);
                        }
                        else
                        {
                            resultContext = responseData.ServerMsg.Context.ToString();
                        }
                        // On failure the page gets "" because resultContext is left unchanged.
                        V8CallBack.CallBack(v8Context, callback, resultContext);
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            });

        /// <summary>
        /// 创建群
        /// </summary>
        public void Create_Chatroom(JSObject jfunc) => jfunc.AddFunction("CreateChatroom").Execute +=
            new CfrV8HandlerExecuteEventHandler(async (sender, args) =>
            {
                // Creates a group from the device imei, the own account id and a JSON array of
                // friend ids. The page gets "True" on success and "false" on failure, because
                // bool.ToString gives a capitalised value while the failure branch passes a
                // lowercase literal.
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    string imei = args.Arguments[0].StringValue;
                    string myWxId = args.Arguments[1].StringValue;
                    string friendWxIds = args.Arguments[2].StringValue;
                    // Parsed before the task starts, so malformed JSON throws here and is logged
                    // by the catch with no callback. A JSON null gives a null list, which makes
                    // Distinct throw and ends the same way.
                    var friendWxIdList = JsonConvert.DeserializeObject<List<string>>(friendWxIds);
                    // Duplicate ids are removed before sending. For example, ["a","b","a"] is sent
                    // as ["a","b"].
                    friendWxIdList = friendWxIdList.Distinct().ToList();
                    await Task.Factory.StartNew(() =>
                    {
                        var responseData = ApiClient.Instance.Post(App.WebApiPath + "chatroom/create", new ChatroomMemberRequestViewModel()
                        {
                            Imei = imei,
                            MyWxId = myWxId,
                            Members = friendWxIdList,
                        });
                        // On failure the server's error text is both logged and shown to the user
                        // as a toast before the page is told "false".
                        if (!responseData.ServerMsg.Success)
                        {
                            MyLog.LogE(responseData.ServerMsg.ErrContext);
                            Index._index.JsToast(false, responseData.ServerMsg.ErrContext);
                            V8CallBack.CallBack(v8Context, callback, "false");
                            // Returning here keeps the success callback below from running as a
                            // second answer.
                            return;
                        }
                        // Success is known to be true here, so this always sends "True".
                        V8CallBack.CallBack(v8Context, callback, responseData.ServerMsg.Success.ToString());
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            });

        /// <summary>
        /// 退出群
        /// </summary>
        public void Exit_Chatroom(JSObject jfunc) => jfunc.AddFunction("ExitChatroom").Execute +=
            new CfrV8HandlerExecuteEventHandler(async (sender, args) =>
            {
                // Leaves a group identified by imei and group id; the own account id is not sent.
                // Results are reported as in CreateChatroom: "True", or a toast plus "false".
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    string imei = args.Arguments[0].StringValue;
                    string chatroomId = args.Arguments[1].StringValue;
                    await Task.Factory.StartNew(() =>
                    {
                        var responseData = ApiClient.Instance.Post(App.WebApiPath + "chatroom/exit", new ChatroomMemberRequestViewModel()
                        {
                            Imei = imei,
                            ChatroomId = chatroomId
                        });
                        if (!responseData.ServerMsg.Success)
                        {
                            MyLog.LogE(responseData.ServerMsg.ErrContext);
                            Index._index.JsToast(false, responseData.ServerMsg.ErrContext);
                            V8CallBack.CallBack(v8Context, callback, "false");
                            return;
                        }
                        V8CallBack.CallBack(v8Context, callback, responseData.ServerMsg.Success.ToString());
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            });

        /// <summary>
        /// 添加群成员
        /// </summary>
        public void Add_Member(JSObject jfunc) => jfunc.AddFunction("AddMember").Execute +=
            new CfrV8HandlerExecuteEventHandler(async (sender, args) =>
            {
                // Adds members to a group. Unlike CreateChatroom, the friend id list is sent as
                // parsed, without removing duplicates, and the own account id is not sent.
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    string imei = args.Arguments[0].StringValue;
                    string chatroomId = args.Arguments[1].StringValue;
                    string friendWxIds = args.Arguments[2].StringValue;
                    // Parsing happens on the calling thread, so bad JSON never reaches the request
                    // and no callback is made.
                    var friendWxIdList = JsonConvert.DeserializeObject<List<string>>(friendWxIds);
                    await Task.Factory.StartNew(() =>
                    {
                        var responseData = ApiClient.Instance.Post(App.WebApiPath + "chatroom/add/member", new ChatroomMemberRequestViewModel()
                        {
                            Imei = imei,
                            ChatroomId = chatroomId,
                            Members = friendWxIdList,
                        });
                        if (!responseData.ServerMsg.Success)
                        {
                            MyLog.LogE(responseData.ServerMsg.ErrContext);
                            Index._index.JsToast(false, responseData.ServerMsg.ErrContext);
                            V8CallBack.CallBack(v8Context, callback, "false");
                            return;
                        }
                        // Only reached on success, so the page sees "True".
                        V8CallBack.CallBack(v8Context, callback, responseData.ServerMsg.Success.ToString());
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            });

        /// <summary>
        /// 删除群成员
        /// </summary>
        public void Delete_Member(JSObject jfunc) => jfunc.AddFunction("DeleteMember").Execute +=
            new CfrV8HandlerExecuteEventHandler(async (sender, args) =>
            {
                // Removes members. It takes four positional arguments: imei, own account id, group
                // id, and a JSON array of the member ids to remove.
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    string imei = args.Arguments[0].StringValue;
                    string myWxId = args.Arguments[1].StringValue;
                    string chatroomId = args.Arguments[2].StringValue;
                    string friendWxIds = args.Arguments[3].StringValue;
                    // Follows the same parsing rules as AddMember: no de-duplication, and a parse
                    // error ends in the catch without a callback.
                    var friendWxIdList = JsonConvert.DeserializeObject<List<string>>(friendWxIds);
                    await Task.Factory.StartNew(() =>
                    {
                        var responseData = ApiClient.Instance.Post(App.WebApiPath + "chatroom/delete/member", new ChatroomMemberRequestViewModel()
                        {
                            Imei = imei,
                            MyWxId = myWxId,
                            ChatroomId = chatroomId,
                            Members = friendWxIdList,
                        });
                        // The failure path shows the server's error as a toast and answers
                        // "false", and the return then skips the success callback.
                        if (!responseData.ServerMsg.Success)
                        {
                            MyLog.LogE(responseData.ServerMsg.ErrContext);
                            Index._index.JsToast(false, responseData.ServerMsg.ErrContext);
                            V8CallBack.CallBack(v8Context, callback, "false");
                            return;
                        }
                        V8CallBack.CallBack(v8Context, callback, responseData.ServerMsg.Success.ToString());
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            });

        /// <summary>
        /// 更新群公告
        /// </summary>
        public void Update_Notice(JSObject jfunc) => jfunc.AddFunction("UpdateNotice").Execute +=
           new CfrV8HandlerExecuteEventHandler(async (sender, args) =>
           {
               // Updates a group's notice text, sent as given together with imei, own account id
               // and group id. Answers "True" on success, or a toast plus "false".
               try
               {
                   CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                   var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                   string imei = args.Arguments[0].StringValue;
                   string myWxId = args.Arguments[1].StringValue;
                   string chatroomId = args.Arguments[2].StringValue;
                   // Passed through unchanged; no length or empty check is made here.
                   string notice = args.Arguments[3].StringValue;
                   await Task.Factory.StartNew(() =>
                   {
                       var responseData = ApiClient.Instance.Post(App.WebApiPath + "chatroom/update/notice", new ChatroomMemberRequestViewModel()
                       {
                           Imei = imei,
                           MyWxId = myWxId,
                           ChatroomId = chatroomId,
                           Notice = notice
                       });
                       if (!responseData.ServerMsg.Success)
                       {
                           MyLog.LogE(responseData.ServerMsg.ErrContext);
                           Index._index.JsToast(false, responseData.ServerMsg.ErrContext);
                           V8CallBack.CallBack(v8Context, callback, "false");
                           return;
                       }
                       V8CallBack.CallBack(v8Context, callback, responseData.ServerMsg.Success.ToString());
                   });
               }
               catch (Exception ex)
               {
                   MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
               }
           });

        /// <summary>
        /// 设置保存通讯录
        /// </summary>
        public void Set_ChatroomSaveCon(JSObject jfunc) => jfunc.AddFunction("SetChatroomSaveCon").Execute +=
           new CfrV8HandlerExecuteEventHandler(async (sender, args) =>
           {
               // Sets whether the group is saved to the address book. This handler shows no toast
               // and has no early return, so the page always receives Success.ToString(): "True"
               // or "False", both capitalised.
               try
               {
                   CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                   var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                   string imei = args.Arguments[0].StringValue;
                   string chatroomId = args.Arguments[1].StringValue;
                   // Read with BoolValue, so the page has to pass a real boolean rather than a
                   // string.
                   bool isAddressBook = args.Arguments[2].BoolValue;
                   await Task.Factory.StartNew(() =>
                   {
                       var responseData = ApiClient.Instance.Post(App.WebApiPath + "chatroom/set/isaddressbook", new ChatroomMemberRequestViewModel()
                       {
                           Imei = imei,
                           ChatroomId = chatroomId,
                           IsAddressBook = isAddressBook
                       });
                       if (!responseData.ServerMsg.Success)
                       {
                           MyLog.LogE(responseData.ServerMsg.ErrContext);
                       }
                       // Reached in both outcomes, unlike in most handlers here.
                       V8CallBack.CallBack(v8Context, callback, responseData.ServerMsg.Success.ToString());
                   });
               }
               catch (Exception ex)
               {
                   MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
               }
           });

        /// <summary>
        /// 设置称群名
        /// </summary>
        public void Set_ChatroomName(JSObject jfunc) => jfunc.AddFunction("SetChatroomName").Execute +=
           new CfrV8HandlerExecuteEventHandler(async (sender, args) =>
           {
               // Renames a group. The new name goes in the request's ChatroomNickName field,
               // together with imei, own account id and group id.
               try
               {
                   CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                   var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                   string imei = args.Arguments[0].StringValue;
                   string myWxId = args.Arguments[1].StringValue;
                   string chatroomId = args.Arguments[2].StringValue;
                   string chatroomNickName = args.Arguments[3].StringValue;
                   await Task.Factory.StartNew(() =>
                   {
                       var responseData = ApiClient.Instance.Post(App.WebApiPath + "chatroom/set/chatroomname", new ChatroomMemberRequestViewModel()
                       {
                           Imei = imei,
                           MyWxId = myWxId,
                           ChatroomId = chatroomId,
                           ChatroomNickName = chatroomNickName
                       });
                       // The failure path matches the other write handlers: log, toast, then
                       // "false".
                       if (!responseData.ServerMsg.Success)
                       {
                           MyLog.LogE(responseData.ServerMsg.ErrContext);
                           Index._index.JsToast(false, responseData.ServerMsg.ErrContext);
                           V8CallBack.CallBack(v8Context, callback, "false");
                           return;
                       }
                       V8CallBack.CallBack(v8Context, callback, responseData.ServerMsg.Success.ToString());
                   });
               }
               catch (Exception ex)
               {
                   MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
               }
           });

        /// <summary>
        /// 设置群名片
        /// </summary>
        public void Set_ChatroomNickName(JSObject jfunc) => jfunc.AddFunction("SetChatroomNickName").Execute +=
            new CfrV8HandlerExecuteEventHandler(async (sender, args) =>
            {
                // Sets the user's own display name within a group, sent as NickName with only imei
                // and group id.
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    string imei = args.Arguments[0].StringValue;
                    string chatroomId = args.Arguments[1].StringValue;
                    string nickName = args.Arguments[2].StringValue;
                    await Task.Factory.StartNew(() =>
                    {
                        var responseData = ApiClient.Instance.Post(App.WebApiPath + "chatroom/set/member/nickname", new ChatroomMemberRequestViewModel()
                        {
                            Imei = imei,
                            ChatroomId = chatroomId,
                            NickName = nickName
                        });
                        if (!responseData.ServerMsg.Success)
                        {
                            MyLog.LogE(responseData.ServerMsg.ErrContext);
                            Index._index.JsToast(false, responseData.ServerMsg.ErrContext);
                            V8CallBack.CallBack(v8Context, callback, "false");
                            return;
                        }
                        // Only reached on success, so the page sees "True".
                        V8CallBack.CallBack(v8Context, callback, responseData.ServerMsg.Success.ToString());
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            });

        /// <summary>
        /// 获取群明细
        /// </summary>
        public void Get_ChatroomDetail(JSObject jfunc) => jfunc.AddFunction("GetChatroomDetail").Execute +=
            new CfrV8HandlerExecuteEventHandler(async (sender, args) =>
            {
                // Fetches one group's details for an account. Unlike the write handlers it shows
                // no toast, and the callback carries text in both outcomes: the server's context
                // on success or its error text on failure. The page therefore has to tell them
                // apart from the content.
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    string myWxId = args.Arguments[0].StringValue;
                    string chatroomId = args.Arguments[1].StringValue;
                    await Task.Factory.StartNew(() =>
                    {
                        var responseData = ApiClient.Instance.Post(App.WebApiPath + "chatroom/get/detail", new ChatroomMemberRequestViewModel()
                        {
                            MyWxId = myWxId,
                            ChatroomId = chatroomId,
                        });
                        if (!responseData.ServerMsg.Success)
                        {
                            MyLog.LogE(responseData.ServerMsg.ErrContext);
                            // The error text itself goes to the page instead of "false".
                            V8CallBack.CallBack(v8Context, callback, responseData.ServerMsg.ErrContext.ToString());
                            return;
                        }
                        // Context is turned into text with ToString, so the page receives whatever
                        // string form the response object gives.
                        V8CallBack.CallBack(v8Context, callback, responseData.ServerMsg.Context.ToString());
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            });

        /// <summary>
        /// 设置群显示昵称
        /// </summary>
        public void Set_IsShowMemberName(JSObject jfunc) => jfunc.AddFunction("SetIsShowMemberName").Execute +=
            new CfrV8HandlerExecuteEventHandler(async (sender, args) =>
            {
                // Sets whether member display names are shown in a group, from the own account id,
                // group id and a boolean. Reports "True", or a toast plus "false".
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    string myWxId = args.Arguments[0].StringValue;
                    string chatroomId = args.Arguments[1].StringValue;
                    // Read with BoolValue, as in SetChatroomSaveCon, so a boolean has to be passed
                    // from script.
                    bool isShowMemberName = args.Arguments[2].BoolValue;
                    await Task.Factory.StartNew(() =>
                    {
                        var responseData = ApiClient.Instance.Post(App.WebApiPath + "chatroom/set/isshowmembername", new ChatroomMemberRequestViewModel()
                        {
                            MyWxId = myWxId,
                            ChatroomId = chatroomId,
                            IsShowMemberName = isShowMemberName,
                        });
                        if (!responseData.ServerMsg.Success)
                        {
                            MyLog.LogE(responseData.ServerMsg.ErrContext);
                            Index._index.JsToast(false, responseData.ServerMsg.ErrContext);
                            V8CallBack.CallBack(v8Context, callback, "false");
                            return;
                        }
                        V8CallBack.CallBack(v8Context, callback, responseData.ServerMsg.Success.ToString());
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            });

        /// <summary>
        /// 获取群
        /// </summary>
        public void Get_List(JSObject jfunc) => jfunc.AddFunction("GetList").Execute +=
            new CfrV8HandlerExecuteEventHandler(async (sender, args) =>
            {
                // Lists the groups for one account with a GET request. It takes a single account
                // id plus the callback and, like GetChatroomDetail, returns either the context or
                // the error text.
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    string myWxId = args.Arguments[0].StringValue;
                    await Task.Factory.StartNew(() =>
                    {
                        // The id is joined into the query string as given, so its text becomes
                        // part of the URL directly.
                        var responseData = ApiClient.Instance.Get(App.WebApiPath + "chatroom/get/myWxId?myWxId=" + myWxId);
                        if (!responseData.ServerMsg.Success)
                        {
                            MyLog.LogE(responseData.ServerMsg.ErrContext);
                            // The error text is sent instead of a failure flag, so the page cannot
                            // tell failure apart by a fixed value.
                            V8CallBack.CallBack(v8Context, callback, responseData.ServerMsg.ErrContext.ToString());
                            return;
                        }
                        V8CallBack.CallBack(v8Context, callback, responseData.ServerMsg.Context.ToString());
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            });

    }


}
