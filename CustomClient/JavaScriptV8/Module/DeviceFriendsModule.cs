/*
 * Exposes contact operations to the embedded Chromium page as functions on one V8DeviceMessage
 * JavaScript object. Register creates that object, and each private method attaches one named
 * function to it. Every function follows the same path: it reads positional arguments from the
 * JavaScript call and picks the first function argument as the callback. It then builds a request
 * model, posts it to the web API on a pool task, and returns a string through V8CallBack using the
 * V8 context captured at entry. Errors are logged to MyLog, never thrown back to the page.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Chromium.WebBrowser;
using Chromium.Remote.Event;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Chromium.Remote;
using CustomClient.AppData;
using CustomClient.Common;
using CustomClient.Utils;
using Common;
using UserControl = System.Windows.Forms.UserControl;
using static CustomClient.Common.Enums;
using Model.Request;
using Model;

namespace CustomClient.JavaScriptV8.Module
{
    /// <summary>
    /// Each handler works only from its own locals, so overlapping calls from the page share no
    /// request data. The one piece of shared state touched is App.NoDisturbFriends, in the
    /// recent-message handler.
    /// </summary>
    public class DeviceFriendsModule : IV8EngineRegister
    {
        /// <summary>
        /// Called once with the JavaScript object that should receive the module. Afterwards the
        /// page can call every function below on it until the browser context goes away.
        /// </summary>
        public void Register(JSObject @object)
        {
            // All functions hang off this one child object, so script calls them as
            // V8DeviceMessage.Search(...), V8DeviceMessage.GetAfterPage(...) and so on. The
            // JavaScript names differ from the C# method names; for example, Get_DeviceFriends
            // registers GetResentMessage and Get_Detail registers Detail.
            var jfunc = @object.AddObject("V8DeviceMessage");
            // The order of these calls has no effect. Each one only adds its own distinct function
            // name to jfunc.
            Get_DeviceFriends(jfunc);
            Search(jfunc);
            Get_DeviceFriendsGroup(jfunc);
            Change_FriendRemark(jfunc);
            Get_BeforePage(jfunc);
            Get_AfterPage(jfunc);
            Select_FriendRemark(jfunc);
            Get_DeviceFriendsLabel(jfunc);
            Get_DeviceFriendsLabelAll(jfunc);
            Get_DeviceFriendsGroupAll(jfunc);
            Get_DeviceFriendsWithChatroom(jfunc);
            Get_Detail(jfunc);
            Add_New(jfunc);
            Add_Card(jfunc);
            Get_DeviceFriendsGroupNew(jfunc);
            Get_DeviceFriendsGroupAllNew(jfunc);
            Get_DeviceFriendsGroupNum(jfunc);
        }

        /// <summary>
        /// Registers GetBeforePage(myWxId, id, callback). It posts the account id and a record Id
        /// to the before-page endpoint and returns the server's Context text.
        /// </summary>
        private void Get_BeforePage(JSObject jfunc)
        {
            jfunc.AddFunction("GetBeforePage").Execute += async (sender, args) =>
            {
                try
                {
                    // Captured before the await so the result is delivered into the page context
                    // that made the call, whichever thread the code resumes on afterwards.
                    var v8Context = CfrV8Context.GetCurrentContext();
                    // The callback is found by scanning for the first function argument, while
                    // data arguments are read by fixed position. A call such as
                    // GetBeforePage("acct", 42, cb) gives myWxId "acct" and id 42.
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    // Reading an index the page did not pass throws. The catch only logs it, so
                    // the page gets no callback in that case.
                    string myWxId = args.Arguments[0].StringValue;
                    int id = args.Arguments[1].IntValue;
                    PageFriendRequestViewModel pageFriend
                        = new PageFriendRequestViewModel()
                        {
                            MyWxid = myWxId,
                            Id = id
                        };
                    string resultContext = "";
                    // The blocking Post runs on a pool thread so the V8 handler is not held up by
                    // the network call.
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Post($"{App.WebApiPath}devicefriends/get/beforepage", pageFriend);
                        // On a failed reply resultContext stays empty, so the page receives an
                        // empty string, not the server's error text.
                        if (result.ServerMsg.Success)
                        {
                            resultContext = result.ServerMsg.Context.ToString();
                        }
                    });
                    V8CallBack.CallBack(v8Context, callback, resultContext);
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }
        /// <summary>
        /// Registers GetAfterPage(myWxId, id, callback). It is identical to GetBeforePage except
        /// that it posts to the after-page endpoint.
        /// </summary>
        private void Get_AfterPage(JSObject jfunc)
        {
            jfunc.AddFunction("GetAfterPage").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    string myWxId = args.Arguments[0].StringValue;
                    int id = args.Arguments[1].IntValue;
                    PageFriendRequestViewModel pageFriend
                        = new PageFriendRequestViewModel()
                        {
                            MyWxid = myWxId,
                            Id = id
                        };
                    string resultContext = "";
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Post($"{App.WebApiPath}devicefriends/get/afterpage", pageFriend);
                        if (result.ServerMsg.Success)
                        {
                            resultContext = result.ServerMsg.Context.ToString();
                        }
                    });
                    // The callback fires after the await in every non-throwing case, with either
                    // the Context text or an empty string.
                    V8CallBack.CallBack(v8Context, callback, resultContext);
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }
        /// <summary>
        /// Registers Search(whereStr, myWxId, isContainChatroom, callback). It sends the free-text
        /// search together with the account and a flag for whether group chats are included.
        /// </summary>
        private void Search(JSObject jfunc)
        {
            jfunc.AddFunction("Search").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    // Argument order is search text, account id, then the group-chat flag. For
                    // example, Search("tom", "acct", true, cb) searches "tom" in account "acct"
                    // with chatrooms included.
                    string whereStr = args.Arguments[0].StringValue;
                    string myWxId = args.Arguments[1].StringValue;
                    bool isContainChatroom = args.Arguments[2].BoolValue;
                    string result = "";
                    // An empty or null search text skips the request and also the callback. Page
                    // code must not wait for a reply in that case.
                    if (!string.IsNullOrEmpty(whereStr))
                    {
                        await Task.Factory.StartNew(() =>
                        {
                            ApiReceiveMsg response = ApiClient.Instance.Post($"{App.WebApiPath}devicefriends/get/wherestr",
                                new FriendWhereRequestViewModel()
                                {
                                    WhereStr = whereStr,
                                    MyWxId = myWxId,
                                    IsContainChatroom = isContainChatroom
                                });
                            // On failure the error text is logged and result stays empty. The
                            // callback below still runs, with an empty string.
                            if (!response.ServerMsg.Success)
                            {
                                MyLog.LogE(response.ServerMsg.ErrContext);
                                return;
                            }
                            result = response.ServerMsg.Context.ToString();
                        });
                        V8CallBack.CallBack(v8Context, callback, result);
                    }
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }
        /// <summary>
        /// 获取新消息，带消息内容
        /// </summary>
        private void Get_DeviceFriends(JSObject jfunc)
        {
            jfunc.AddFunction("GetResentMessage").Execute += async (sender, args) =>
            {
                try
                {
                    // The context must be taken on the calling thread, before the await, so the
                    // reply reaches the page that asked.
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string allData = "";
                    await Task.Factory.StartNew(() =>
                    {
                        // Unlike the other handlers this uses ProtobufGet with no request body,
                        // and Context is expected to come back as an already typed list, not text.
                        var result = ApiClient.Instance.ProtobufGet($"{App.WebApiPath}devicefriends/get/message");
                        if (!result.ServerMsg.Success)
                        {
                            MyLog.LogE(result.ServerMsg.ErrContext);
                            return;
                        }
                        // The as cast yields null when Context is not a List of
                        // DeviceFriendWMResponseViewModel. The check below then replaces it with
                        // an empty list, so the page receives an empty JSON array instead of
                        // nothing.
                        List<global::Model.Response.DeviceFriendWMResponseViewModel> friends = result.ServerMsg.Context as List<global::Model.Response.DeviceFriendWMResponseViewModel>;
                        if (friends.IsNull())
                        {
                            friends = new List<global::Model.Response.DeviceFriendWMResponseViewModel>();
                        }
                        friends.ForEach(friend =>
                        {
                            // A null or empty friend Context is set to the empty string. The
                            // serialized JSON then always carries a string for that field.
                            if (string.IsNullOrEmpty(friend.Context))
                            {
                                friend.Context = "";
                            }
                            // Null entries inside Messages are skipped. The Messages list itself
                            // is iterated directly.
                            friend.Messages.ForEach(m =>
                            {
                                if (m != null)
                                {
                                    // Only text, system and system-notice messages that have
                                    // content get their newlines turned into <br/> tags, so the
                                    // page shows the line breaks as HTML. For example, "hi\nthere"
                                    // becomes "hi<br/>there". Messages of any other type keep
                                    // their content unchanged.
                                    if (m.Type == (int)MessageType.MM_TYPE_TEXT && !string.IsNullOrEmpty(m.Context))
                                    {
                                        m.Context = m.Context.Replace("\n", "<br/>");
                                    }
                                    if (m.Type == (int)MessageType.MM_TYPE_SYS && !string.IsNullOrEmpty(m.Context))
                                    {
                                        m.Context = m.Context.Replace("\n", "<br/>");
                                    }
                                    if (m.Type == (int)MessageType.MM_TYPE_SYSNOTICE && !string.IsNullOrEmpty(m.Context))
                                    {
                                        m.Context = m.Context.Replace("\n", "<br/>");
                                    }
                                }
                            });
                        });
                        // Contacts with IsNoDisturb true are appended to the shared
                        // App.NoDisturbFriends list. This handler neither removes entries nor
                        // skips ones already present, so each call adds the current muted contacts
                        // again.
                        List<global::Model.Response.DeviceFriendWMResponseViewModel> disturbFriends = friends.Where(c => c.IsNoDisturb == true).ToList();
                        App.NoDisturbFriends.AddRange(disturbFriends);
                        // Serialized after the rewrites, so the page sees the <br/> forms.
                        // ConvertJsonStrWithDateTime is used here, not the plain JsonConvert used
                        // by the other handlers.
                        allData = friends.ConvertJsonStrWithDateTime();
                    });
                    // On a failed reply allData is still empty, so the page receives an empty
                    // string, not an empty array.
                    V8CallBack.CallBack(v8Context, callback, allData);
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }
        /// <summary>
        /// Registers GetDeviceFriendsGroup with six data arguments plus a callback. It posts a
        /// paged, label- and extend-filtered contact query for several accounts at once.
        /// </summary>
        private void Get_DeviceFriendsGroup(JSObject jfunc)
        {
            jfunc.AddFunction("GetDeviceFriendsGroup").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    // Argument layout: a JSON array of account ids, a filter type, a JSON array of
                    // label ids, page, page size, and a JSON array of extend filters. An example
                    // call is ('["a","b"]', 1, '[3,7]', 2, 20, '[]', cb).
                    string myWxIdsStr = args.Arguments[0].StringValue;
                    // A malformed JSON string throws into the catch, and no callback is made. The
                    // literal text "null" deserializes to a null list, which is then sent as is.
                    List<string> myWxIdList = JsonConvert.DeserializeObject<List<string>>(myWxIdsStr);
                    int filterType = args.Arguments[1].IntValue;
                    string labelIdsStr = args.Arguments[2].StringValue;
                    List<int> labelIdList = JsonConvert.DeserializeObject<List<int>>(labelIdsStr);
                    int page = args.Arguments[3].IntValue;
                    int pagesize = args.Arguments[4].IntValue;
                    string extendStr = args.Arguments[5].StringValue;
                    List<ExtendRequestViewModel> extendList = JsonConvert.DeserializeObject<List<ExtendRequestViewModel>>(extendStr);
                    // Here the callback runs inside the pool task itself, not after the await.
                    await Task.Factory.StartNew(() =>
                    {
                        ApiReceiveMsg msg = ApiClient.Instance.Post($"{App.WebApiPath}devicefriends/get/group", new DeviceFriendsGroupRequestViewModel()
                        {
                            MyWxIds = myWxIdList,
                            Page = page,
                            Pagesize = pagesize,
                            labelFilter = new LabelFilterRequestViewModel()
                            {
                                FilterType = filterType,
                                LabelIds = labelIdList
                            },
                            ExtendFilter = extendList
                        });
                        // On failure the page receives the server's ErrContext text through the
                        // same callback, so page code tells an error from a result only by its
                        // content.
                        if (!msg.ServerMsg.Success)
                        {
                            MyLog.LogE(msg.ServerMsg.ErrContext);
                            V8CallBack.CallBack(v8Context, callback, msg.ServerMsg.ErrContext.ToString());
                            return;
                        }
                        V8CallBack.CallBack(v8Context, callback, msg.ServerMsg.Context.ToString());
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }
        /// <summary>
        /// Registers GetDeviceFriendsGroupNew. It takes the same six arguments as
        /// GetDeviceFriendsGroup plus a seventh, a JSON array of first letters, and posts to the
        /// group/new endpoint.
        /// </summary>
        private void Get_DeviceFriendsGroupNew(JSObject jfunc)
        {
            jfunc.AddFunction("GetDeviceFriendsGroupNew").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string myWxIdsStr = args.Arguments[0].StringValue;
                    List<string> myWxIdList = JsonConvert.DeserializeObject<List<string>>(myWxIdsStr);
                    int filterType = args.Arguments[1].IntValue;
                    string labelIdsStr = args.Arguments[2].StringValue;
                    List<int> labelIdList = JsonConvert.DeserializeObject<List<int>>(labelIdsStr);
                    int page = args.Arguments[3].IntValue;
                    int pagesize = args.Arguments[4].IntValue;
                    string extendStr = args.Arguments[5].StringValue;
                    string firstLettersStr = args.Arguments[6].StringValue;
                    List<string> firstLetterList = null;
                    // Any text containing "null", such as "null" or "[null]", skips parsing and
                    // leaves the list null. Otherwise a string like '["A","B"]' becomes the
                    // letters A and B.
                    if (!firstLettersStr.Contains("null"))
                    {
                        firstLetterList = JsonConvert.DeserializeObject<List<string>>(firstLettersStr);
                    }
                    List<ExtendRequestViewModel> extendList = JsonConvert.DeserializeObject<List<ExtendRequestViewModel>>(extendStr);
                    await Task.Factory.StartNew(() =>
                    {
                        // A null letter list is sent as an empty list, so FirstLetters in the
                        // request is never null.
                        ApiReceiveMsg msg = ApiClient.Instance.Post($"{App.WebApiPath}devicefriends/get/group/new", new DeviceFriendsGroupRequestViewModel()
                        {
                            MyWxIds = myWxIdList,
                            Page = page,
                            Pagesize = pagesize,
                            labelFilter = new LabelFilterRequestViewModel()
                            {
                                FilterType = filterType,
                                LabelIds = labelIdList
                            },
                            ExtendFilter = extendList,
                            FirstLetters = firstLetterList.IsNull() ? new List<string>() : firstLetterList
                        });
                        // Failure handling matches GetDeviceFriendsGroup: the error is logged and
                        // ErrContext is passed to the page as the result.
                        if (!msg.ServerMsg.Success)
                        {
                            MyLog.LogE(msg.ServerMsg.ErrContext);
                            V8CallBack.CallBack(v8Context, callback, msg.ServerMsg.ErrContext.ToString());
                            return;
                        }
                        V8CallBack.CallBack(v8Context, callback, msg.ServerMsg.Context.ToString());
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }
        /// <summary>
        /// Registers GetDeviceFriendsGroupAll. It takes the same arguments as GetDeviceFriendsGroup
        /// and posts them to the group/all endpoint.
        /// </summary>
        private void Get_DeviceFriendsGroupAll(JSObject jfunc)
        {
            jfunc.AddFunction("GetDeviceFriendsGroupAll").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string myWxIdsStr = args.Arguments[0].StringValue;
                    List<string> myWxIdList = JsonConvert.DeserializeObject<List<string>>(myWxIdsStr);
                    int filterType = args.Arguments[1].IntValue;
                    string labelIdsStr = args.Arguments[2].StringValue;
                    List<int> labelIdList = JsonConvert.DeserializeObject<List<int>>(labelIdsStr);
                    int page = args.Arguments[3].IntValue;
                    int pagesize = args.Arguments[4].IntValue;
                    string extendStr = args.Arguments[5].StringValue;
                    List<ExtendRequestViewModel> extendList = JsonConvert.DeserializeObject<List<ExtendRequestViewModel>>(extendStr);
                    // The declaration is outside the task, but the value is set and used entirely
                    // inside it.
                    string resultContext = "";
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Post($"{App.WebApiPath}devicefriends/get/group/all", new DeviceFriendsGroupRequestViewModel()
                        {
                            MyWxIds = myWxIdList,
                            Page = page,
                            Pagesize = pagesize,
                            labelFilter = new LabelFilterRequestViewModel()
                            {
                                FilterType = filterType,
                                LabelIds = labelIdList
                            },
                            ExtendFilter = extendList
                        });
                        // Context is serialized with JsonConvert without checking Success.
                        // Whatever the server placed in Context reaches the page, and a null
                        // Context arrives as the text "null".
                        resultContext = JsonConvert.SerializeObject(result.ServerMsg.Context);
                        V8CallBack.CallBack(v8Context, callback, resultContext);
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        /// <summary>
        /// Registers GetDeviceFriendsGroupAllNew. It combines the arguments of
        /// GetDeviceFriendsGroupNew, including the first-letter list, with the unchecked
        /// serialization of GetDeviceFriendsGroupAll, and posts to group/all/new.
        /// </summary>
        private void Get_DeviceFriendsGroupAllNew(JSObject jfunc)
        {
            jfunc.AddFunction("GetDeviceFriendsGroupAllNew").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string myWxIdsStr = args.Arguments[0].StringValue;
                    List<string> myWxIdList = JsonConvert.DeserializeObject<List<string>>(myWxIdsStr);
                    int filterType = args.Arguments[1].IntValue;
                    string labelIdsStr = args.Arguments[2].StringValue;
                    List<int> labelIdList = JsonConvert.DeserializeObject<List<int>>(labelIdsStr);
                    int page = args.Arguments[3].IntValue;
                    int pagesize = args.Arguments[4].IntValue;
                    string extendStr = args.Arguments[5].StringValue;
                    string firstLettersStr = args.Arguments[6].StringValue;
                    List<string> firstLetterList = null;
                    // Uses the same substring test as GetDeviceFriendsGroupNew: text containing
                    // "null" means no letter filter, and an empty list is sent.
                    if (!firstLettersStr.Contains("null"))
                    {
                        firstLetterList = JsonConvert.DeserializeObject<List<string>>(firstLettersStr);
                    }
                    List<ExtendRequestViewModel> extendList = JsonConvert.DeserializeObject<List<ExtendRequestViewModel>>(extendStr);
                    string resultContext = "";
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Post($"{App.WebApiPath}devicefriends/get/group/all/new", new DeviceFriendsGroupRequestViewModel()
                        {
                            MyWxIds = myWxIdList,
                            Page = page,
                            Pagesize = pagesize,
                            labelFilter = new LabelFilterRequestViewModel()
                            {
                                FilterType = filterType,
                                LabelIds = labelIdList
                            },
                            ExtendFilter = extendList,
                            FirstLetters = firstLetterList.IsNull() ? new List<string>() : firstLetterList
                        });
                        // As in GetDeviceFriendsGroupAll, Success is not checked, and the callback
                        // fires inside the pool task.
                        resultContext = JsonConvert.SerializeObject(result.ServerMsg.Context);
                        V8CallBack.CallBack(v8Context, callback, resultContext);
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        /// <summary>
        /// Registers GetDeviceFriendsGroupNum. Its seventh argument is an integer group number,
        /// sent as GroupNum alongside the usual accounts, label filter, paging and extend filters.
        /// </summary>
        private void Get_DeviceFriendsGroupNum(JSObject jfunc)
        {
            jfunc.AddFunction("GetDeviceFriendsGroupNum").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string myWxIdsStr = args.Arguments[0].StringValue;
                    List<string> myWxIdList = JsonConvert.DeserializeObject<List<string>>(myWxIdsStr);
                    int filterType = args.Arguments[1].IntValue;
                    string labelIdsStr = args.Arguments[2].StringValue;
                    List<int> labelIdList = JsonConvert.DeserializeObject<List<int>>(labelIdsStr);
                    int page = args.Arguments[3].IntValue;
                    int pagesize = args.Arguments[4].IntValue;
                    string extendStr = args.Arguments[5].StringValue;
                    // Read with IntValue, so the page should pass a number here, not a JSON
                    // string.
                    int groupNum = args.Arguments[6].IntValue;
                    List<ExtendRequestViewModel> extendList = JsonConvert.DeserializeObject<List<ExtendRequestViewModel>>(extendStr);
                    string resultContext = "";
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Post($"{App.WebApiPath}devicefriends/get/group/num", new DeviceFriendsGroupRequestViewModel()
                        {
                            MyWxIds = myWxIdList,
                            Page = page,
                            Pagesize = pagesize,
                            labelFilter = new LabelFilterRequestViewModel()
                            {
                                FilterType = filterType,
                                LabelIds = labelIdList
                            },
                            ExtendFilter = extendList,
                            GroupNum = groupNum
                        });
                        // The reply is serialized without a Success check, and the callback fires
                        // from inside the task.
                        resultContext = JsonConvert.SerializeObject(result.ServerMsg.Context);
                        V8CallBack.CallBack(v8Context, callback, resultContext);
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }
        /// <summary>
        /// Registers GetDeviceFriendsWithChatroom with five data arguments: accounts, filter type,
        /// labels, extend filters and a chatroom id. This query has no paging.
        /// </summary>
        private void Get_DeviceFriendsWithChatroom(JSObject jfunc)
        {
            jfunc.AddFunction("GetDeviceFriendsWithChatroom").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string myWxIdsStr = args.Arguments[0].StringValue;
                    List<string> myWxIdList = JsonConvert.DeserializeObject<List<string>>(myWxIdsStr);
                    int filterType = args.Arguments[1].IntValue;
                    string labelIdsStr = args.Arguments[2].StringValue;
                    List<int> labelIdList = JsonConvert.DeserializeObject<List<int>>(labelIdsStr);
                    string extendStr = args.Arguments[3].StringValue;
                    // The extend filter comes at index 3 here, not 5, because page and page size
                    // are absent. Reusing another handler's argument order would misread it.
                    string chatroomId = args.Arguments[4].StringValue;
                    List<ExtendRequestViewModel> extendList = JsonConvert.DeserializeObject<List<ExtendRequestViewModel>>(extendStr);
                    await Task.Factory.StartNew(() =>
                    {
                        // Page and Pagesize are left unset, so the request carries whatever
                        // defaults DeviceFriendsGroupRequestViewModel gives those properties.
                        ApiReceiveMsg msg = ApiClient.Instance.Post($"{App.WebApiPath}devicefriends/get/group/all/chatroom", new DeviceFriendsGroupRequestViewModel()
                        {
                            MyWxIds = myWxIdList,
                            labelFilter = new LabelFilterRequestViewModel()
                            {
                                FilterType = filterType,
                                LabelIds = labelIdList
                            },
                            ExtendFilter = extendList,
                            ChatroomId = chatroomId
                        });
                        // Like GetDeviceFriendsGroup, failure sends ErrContext text to the same
                        // callback, and success sends Context text. Both happen inside the pool
                        // task.
                        if (!msg.ServerMsg.Success)
                        {
                            MyLog.LogE(msg.ServerMsg.ErrContext);
                            V8CallBack.CallBack(v8Context, callback, msg.ServerMsg.ErrContext.ToString());
                            return;
                        }
                        V8CallBack.CallBack(v8Context, callback, msg.ServerMsg.Context.ToString());
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        /// <summary>
        /// Registers GetDeviceFriendsLabel(accountsJson, labelId, page, pagesize, callback). It
        /// returns one page of contacts carrying a single label across the given accounts.
        /// </summary>
        private void Get_DeviceFriendsLabel(JSObject jfunc)
        {
            jfunc.AddFunction("GetDeviceFriendsLabel").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    //所有号码
                    string wechatNosStr = args.Arguments[0].StringValue;
                    // A JSON array string such as '["a","b"]'. Malformed text throws into the
                    // catch, and no callback is made.
                    List<string> myWxids = JsonConvert.DeserializeObject<List<string>>(wechatNosStr);
                    //标签
                    int labelId = args.Arguments[1].IntValue;
                    //页码
                    int page = args.Arguments[2].IntValue;
                    // Page size is passed straight through; no range checks are made on page or
                    // pagesize here.
                    int pagesize = args.Arguments[3].IntValue;
                    string resultContext = "";
                    await Task.Factory.StartNew(() =>
                    {
                        ApiReceiveMsg msg = ApiClient.Instance.Post($"{App.WebApiPath}devicefriends/get/friends/label", new FriendLabelRequestViewModel()
                        {
                            MyWxIds = myWxids,
                            Page = page,
                            Pagesize = pagesize,
                            LabelId = labelId
                        });
                        // Context is serialized without checking Success. The callback then fires
                        // after the await with that JSON, or with "null" when Context is null.
                        resultContext = JsonConvert.SerializeObject(msg.ServerMsg.Context);
                    });
                    V8CallBack.CallBack(v8Context, callback, resultContext);
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }
        /// <summary>
        /// Registers GetDeviceFriendsLabelAll(accountsJson, labelId, callback). It is the unpaged
        /// form of GetDeviceFriendsLabel and posts to the label/all endpoint.
        /// </summary>
        private void Get_DeviceFriendsLabelAll(JSObject jfunc)
        {
            jfunc.AddFunction("GetDeviceFriendsLabelAll").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    //所有号码
                    string wechatNosStr = args.Arguments[0].StringValue;
                    List<string> myWxids = JsonConvert.DeserializeObject<List<string>>(wechatNosStr);
                    //标签
                    int labelId = args.Arguments[1].IntValue;
                    string resultContext = "";
                    await Task.Factory.StartNew(() =>
                    {
                        // Only accounts and label id are set. The paging fields keep the request
                        // model's defaults.
                        ApiReceiveMsg msg = ApiClient.Instance.Post($"{App.WebApiPath}devicefriends/get/friends/label/all", new FriendLabelRequestViewModel()
                        {
                            MyWxIds = myWxids,
                            LabelId = labelId
                        });
                        // As in the paged variant, the server's Context is serialized whether or
                        // not the call succeeded.
                        resultContext = JsonConvert.SerializeObject(msg.ServerMsg.Context);
                    });
                    V8CallBack.CallBack(v8Context, callback, resultContext);
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        /// <summary>
        /// Registers ChangeFriendRemark(myWxid, friendWxId, remark, imei, callback). It asks the
        /// server to set a contact's remark on the given device and returns the server's reply
        /// text.
        /// </summary>
        public void Change_FriendRemark(JSObject jfunc)
        {
            jfunc.AddFunction("ChangeFriendRemark").Execute += async (sender, args) =>
                {
                    try
                    {
                        var v8Context = CfrV8Context.GetCurrentContext();
                        var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                        string myWxid = args.Arguments[0].StringValue;
                        string friendWxId = args.Arguments[1].StringValue;
                        // The remark is sent as read, with no trimming or length check here. An
                        // empty string is sent as an empty remark.
                        string conRemark = args.Arguments[2].StringValue;
                        string imei = args.Arguments[3].StringValue;
                        string resultContext = "";
                        await Task.Factory.StartNew(() =>
                        {
                            ApiReceiveMsg result = ApiClient.Instance.Post(App.WebApiPath + "devicefriends/change/comremark", new DeviceFriendsConRemarkRequestViewModel()
                            {
                                MyWxId = myWxid,
                                WxId = friendWxId,
                                ConRemark = conRemark,
                                Imei = imei
                            });
                            // This checks only that ServerMsg exists, not Success, so a failed
                            // change still forwards the server's Context text. The callback is
                            // made inside the pool task.
                            if (!result.ServerMsg.IsNull())
                            {
                                resultContext = result.ServerMsg.Context.ToString();
                            }
                            else
                            {
                                resultContext = string.Empty;
                            }
                            V8CallBack.CallBack(v8Context, callback, resultContext);
                        });
                    }
                    catch (Exception ex)
                    {
                        MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                    }
                };
        }
        /// <summary>
        /// Registers SelectFriendRemark(myWxid, friendWxId, imei, callback). It reads a contact's
        /// current remark from the server with the same three identifiers that ChangeFriendRemark
        /// uses.
        /// </summary>
        public void Select_FriendRemark(JSObject jfunc)
        {
            jfunc.AddFunction("SelectFriendRemark").Execute += async (sender, args) =>
                {
                    try
                    {
                        var v8Context = CfrV8Context.GetCurrentContext();
                        var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                        string myWxid = args.Arguments[0].StringValue;
                        string friendWxId = args.Arguments[1].StringValue;
                        string imei = args.Arguments[2].StringValue;
                        string resultContext = "";
                        await Task.Factory.StartNew(() =>
                        {
                            ApiReceiveMsg result = ApiClient.Instance.Post($"{App.WebApiPath}devicefriends/get/conremark", new DeviceFriendsFilterRequestViewModel()
                            {
                                MyWxId = myWxid,
                                WxId = friendWxId,
                                Imei = imei
                            });
                            // Like ChangeFriendRemark, this checks only that ServerMsg is present.
                            // When ServerMsg is absent the page receives an empty string after the
                            // await.
                            if (!result.ServerMsg.IsNull())
                            {
                                resultContext = result.ServerMsg.Context.ToString();
                                return;
                            }
                            resultContext = string.Empty;
                        });
                        V8CallBack.CallBack(v8Context, callback, resultContext);
                    }
                    catch (Exception ex)
                    {
                        MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                    }
                };
        }
        /// <summary>
        /// Registers Detail(imei, myWxId, friendWxId, callback). It fetches one contact's details
        /// for an account on a device.
        /// </summary>
        private void Get_Detail(JSObject jfunc)
        {
            jfunc.AddFunction("Detail").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string imei = args.Arguments[0].StringValue;
                    string myWxId = args.Arguments[1].StringValue;
                    string friendWxId = args.Arguments[2].StringValue;
                    string result = "";
                    // If any of the three identifiers fails the IsNull check, the handler returns
                    // before sending a request. The callback never fires, so the page gets no
                    // answer at all.
                    if (imei.IsNull() || myWxId.IsNull() || friendWxId.IsNull())
                    {
                        return;
                    }
                    await Task.Factory.StartNew(() =>
                    {
                        ApiReceiveMsg response = ApiClient.Instance.Post($"{App.WebApiPath}devicefriends/get/detail", new FriendDetailRequestViewModel()
                        {
                            Imei = imei,
                            MyWxId = myWxId,
                            FriendWxId = friendWxId
                        });
                        // A failed reply is logged, and the page receives an empty string after
                        // the await.
                        if (!response.ServerMsg.Success)
                        {
                            MyLog.LogE(response.ServerMsg.ErrContext);
                            return;
                        }
                        result = response.ServerMsg.Context.ToString();
                    });
                    V8CallBack.CallBack(v8Context, callback, result);
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }
        /// <summary>
        /// Registers AddNewFriend(imei, friendWxId, sayHi, chatroomId, callback). It asks the
        /// server to send a friend request from the device, with a greeting and an optional
        /// originating chatroom.
        /// </summary>
        private void Add_New(JSObject jfunc)
        {
            jfunc.AddFunction("AddNewFriend").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string imei = args.Arguments[0].StringValue;
                    string friendWxId = args.Arguments[1].StringValue;
                    string sayHi = args.Arguments[2].StringValue;
                    // The chatroom id is always read and sent, even when the page passes an empty
                    // value. Only imei and friend id are checked below.
                    string chatroomId = args.Arguments[3].StringValue;
                    string result = "";
                    // Without a device or target id nothing is sent and the callback is not
                    // called.
                    if (imei.IsNull() || friendWxId.IsNull())
                    {
                        return;
                    }
                    await Task.Factory.StartNew(() =>
                     {
                         // No account id is sent; the device identified by imei is the only sender
                         // information in this request.
                         ApiReceiveMsg response = ApiClient.Instance.Post($"{App.WebApiPath}devicefriends/Add", new FriendDetailRequestViewModel()
                         {
                             Imei = imei,
                             FriendWxId = friendWxId,
                             SayHi = sayHi,
                             ChatroomId = chatroomId
                         });
                         if (!response.ServerMsg.Success)
                         {
                             MyLog.LogE(response.ServerMsg.ErrContext);
                             return;
                         }
                         result = response.ServerMsg.Context.ToString();
                     });
                    V8CallBack.CallBack(v8Context, callback, result);
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }
        /// <summary>
        /// Registers AddCardFriend(imei, content, sayHi, callback). It sends a friend request based
        /// on shared card content.
        /// </summary>
        private void Add_Card(JSObject jfunc)
        {
            jfunc.AddFunction("AddCardFriend").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string imei = args.Arguments[0].StringValue;
                    string content = args.Arguments[1].StringValue;
                    string sayHi = args.Arguments[2].StringValue;
                    string result = "";
                    // Missing imei or card content ends the call silently, with no request and no
                    // callback.
                    if (imei.IsNull() || content.IsNull())
                    {
                        return;
                    }
                    await Task.Factory.StartNew(() =>
                    {
                        // The card content travels in the FriendWxId field of the same request
                        // model used by AddNewFriend. No chatroom id is set here.
                        ApiReceiveMsg response = ApiClient.Instance.Post($"{App.WebApiPath}devicefriends/add/card", new FriendDetailRequestViewModel()
                        {
                            Imei = imei,
                            FriendWxId = content,
                            SayHi = sayHi
                        });
                        if (!response.ServerMsg.Success)
                        {
                            MyLog.LogE(response.ServerMsg.ErrContext);
                            return;
                        }
                        result = response.ServerMsg.Context.ToString();
                    });
                    // Returns the server's Context text on success, or an empty string when the
                    // server reported failure.
                    V8CallBack.CallBack(v8Context, callback, result);
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }
        NAudioRecorder nAudio = new NAudioRecorder();
    }
}
