/*
 * Lets the embedded page read, add and remove a contact's tags and remarks, and tag or untag many
 * contacts at once, by calling functions that forward each request to the web API. Register
 * creates one script object and each Get_/Save_/Delete_/Add_ method attaches one named function to
 * it. Every handler reads its arguments and the page callback on the calling thread, then makes
 * the blocking API call on a background task. The reply goes back to the callback as a string.
 * Failures go to MyLog, and the bulk operations also show a toast.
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
using Model.Response;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CustomClient.JavaScriptV8.Module
{
    /// <summary>
    /// Each public or private method only wires one handler, so Register must call it for the
    /// matching page function to exist.
    /// </summary>
    public class FriendLableModule : IV8EngineRegister
    {
        /// <summary>
        /// All functions live under the V8FriendLable child object of the object passed in, so the
        /// page calls them as V8FriendLable.&lt;name&gt;.
        /// </summary>
        public void Register(JSObject @object)
        {
            JSObject jfunc = @object.AddObject("V8FriendLable");
            Get_FriendLabel_ByWechat_Id(jfunc);
            Get_FriendMark_ByWechat_Id(jfunc);
            Save_FriendLabel(jfunc);
            Delete_FriendLabel(jfunc);
            Get_All_Label(jfunc);
            Add_Mark_Bulk(jfunc);
            Delete_FriendLabel_Bulk(jfunc);
            Add_Mark_Group_Bulk(jfunc);
        }

        /// <summary>
        /// 通过好友微信标签数据
        /// </summary>
        /// <param name="jfunc"></param>
        public void Get_FriendLabel_ByWechat_Id(JSObject jfunc)
        {
            // Expects the contact id as the first argument and a callback function anywhere in the
            // argument list, for example GetFriendLableByWechatId("wxA", cb). The handler returns
            // to the page at its first await, so the result arrives only through cb.
            jfunc.AddFunction("GetFriendLableByWechatId").Execute += async (o, t) =>
            {
                try
                {
                    // The context is captured before leaving the calling thread so the callback
                    // can later be invoked in the page's context from the background task.
                    CfrV8Context v8Context = Chromium.Remote.CfrV8Context.GetCurrentContext();
                    // Picks the first argument that is a function, whatever its position; if none
                    // is passed this is null.
                    CfrV8Value callback = t.Arguments.FirstOrDefault((p) => (p.IsFunction));
                    string wechartId = t.Arguments[0].StringValue;
                    // The HTTP call blocks, so it runs on a pool thread. An exception thrown
                    // inside the task is rethrown at the await and ends up in the catch below,
                    // where it is only logged.
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Get($"{App.WebApiPath}friendlabel/get/wxid?friendWxId={wechartId}");
                        // The response context is handed to the callback as a string whether or
                        // not the request reported success.
                        V8CallBack.CallBack(v8Context, callback, result.ServerMsg.Context.ConvertToString());
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        /// <summary>
        /// 通过好友微信备注数据
        /// </summary>
        /// <param name="jfunc"></param>
        public void Get_FriendMark_ByWechat_Id(JSObject jfunc)
        {
            // Works like GetFriendLableByWechatId but asks the remark route, with the contact id
            // first and the callback anywhere.
            jfunc.AddFunction("GetFriendMarkByWechatId").Execute += async (o, t) =>
            {
                try
                {
                    CfrV8Context v8Context = Chromium.Remote.CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = t.Arguments.FirstOrDefault((p) => (p.IsFunction));
                    string wechartId = t.Arguments[0].StringValue;
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Get($"{App.WebApiPath}friendlabel/get/mark/wxid?friendWxId={wechartId}");
                        V8CallBack.CallBack(v8Context, callback, result.ServerMsg.Context.ConvertToString());
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        /// <summary>
        /// 添加好友微信标签数据
        /// </summary>
        /// <param name="jfunc"></param>
        public void Save_FriendLabel(JSObject jfunc)
        {
            // Tags one contact with one label. The arguments must be in order: contact id, numeric
            // label id, label name, for example SaveFriendLable("wxA", 7, "VIP").
            jfunc.AddFunction("SaveFriendLable").Execute += async (o, t) =>
            {
                try
                {
                    CfrV8Context v8Context = Chromium.Remote.CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = t.Arguments.FirstOrDefault((p) => (p.IsFunction));
                    string wechartId = t.Arguments[0].StringValue;
                    // IntValue reads the second argument as a number; the page must pass a number
                    // here, not a string.
                    int lableId = t.Arguments[1].IntValue;
                    string lableName = t.Arguments[2].StringValue;
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Post($"{App.WebApiPath}friendlabel/save/mark", new FriendMarkRequestViewModel()
                        {
                            FriendWxId = wechartId,
                            LabelId = lableId,
                            LabelName = lableName
                        });
                        // Success is silent and a failed post is only logged; nothing is passed
                        // back to the page.
                        if (!result.ServerMsg.Success)
                        {
                            MyLog.LogE(result.ServerMsg.ErrContext);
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
        /// 减去好友微信标签数据
        /// </summary>
        /// <param name="jfunc"></param>
        public void Delete_FriendLabel(JSObject jfunc)
        {
            // Removes one label from one contact: contact id first, numeric label id second. Only
            // the id is sent, so LabelName stays unset in the request.
            jfunc.AddFunction("DeleteFriendLable").Execute += async (o, t) =>
            {
                try
                {
                    CfrV8Context v8Context = Chromium.Remote.CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = t.Arguments.FirstOrDefault((p) => (p.IsFunction));
                    string wechartId = t.Arguments[0].StringValue;
                    int lableId = t.Arguments[1].IntValue;
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Post($"{App.WebApiPath}friendlabel/del/mark", new FriendMarkRequestViewModel()
                        {
                            FriendWxId = wechartId,
                            LabelId = lableId
                        });
                        if (!result.ServerMsg.Success)
                        {
                            MyLog.LogE(result.ServerMsg.ErrContext);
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
        /// 获取好分组标签数据
        /// </summary>
        /// <param name="jfunc"></param>
        public void Get_All_Label(JSObject jfunc)
        {
            // Takes no data arguments, only a callback, and returns the label groups from the API.
            jfunc.AddFunction("GetAllLable").Execute += async (o, t) =>
            {
                try
                {
                    CfrV8Context v8Context = Chromium.Remote.CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = t.Arguments.FirstOrDefault((p) => (p.IsFunction));
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Get($"{App.WebApiPath}friendlabel/get/label/group");
                        // On a failed reply the callback is not called at all, so the page hears
                        // nothing and the error is only in the log.
                        if (!result.ServerMsg.Success)
                        {
                            MyLog.LogE(result.ServerMsg.ErrContext);
                            return;
                        }
                        V8CallBack.CallBack(v8Context, callback, result.ServerMsg.Context.ConvertToString());
                    });

                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        /// <summary>
        /// 批量给好友打上标签
        /// </summary>
        /// <param name="jfunc"></param>
        public void Add_Mark_Bulk(JSObject jfunc)
        {
            // Applies several labels to several contacts in one post. Both arguments are JSON
            // array strings, for example '["wxA","wxB"]' and '[1,2]', which send two ids and two
            // label ids in a single request.
            jfunc.AddFunction("SaveFriendLableBulk").Execute += async (o, t) =>
            {
                try
                {
                    CfrV8Context v8Context = Chromium.Remote.CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = t.Arguments.FirstOrDefault((p) => (p.IsFunction));
                    ///好友微信Id列表
                    var friendWxIdParam = t.Arguments[0].StringValue;
                    // Malformed JSON throws here, before any request is made; the catch logs it
                    // and the callback is never called.
                    var friendWxIdList = JsonConvert.DeserializeObject<List<string>>(friendWxIdParam);
                    ///标签Id列表
                    var labelIdParam = t.Arguments[1].StringValue;
                    var labelIdList = JsonConvert.DeserializeObject<List<int>>(labelIdParam);
                    if (friendWxIdList.Count() <= 0 || labelIdList.Count() <= 0)
                    {
                        Index._index.JsToast(false, "数据不能为空");
                    }
                    await Task.Factory.StartNew(() =>
                    {
                        // The whole list pair goes to the server in one request, so how ids and
                        // labels are combined is decided there.
                        var result = ApiClient.Instance.Post($"{App.WebApiPath}friendlabel/save/mark/bulk", new FriendMarkBulkRequestViewModel()
                        {
                            FriendWxIds = friendWxIdList,
                            LabelIds = labelIdList
                        });
                        if (!result.ServerMsg.Success)
                        {
                            MyLog.LogE(result.ServerMsg.ErrContext);
                            Index._index.JsToast(false, result.ServerMsg.ErrContext);
                            // The callback receives the text "false" or "true", not a boolean, and
                            // the page should compare strings.
                            V8CallBack.CallBack(v8Context, callback, "false");
                            return;
                        }
                        V8CallBack.CallBack(v8Context, callback, "true");
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        /// <summary>
        /// 批量给好友删除标签
        /// </summary>
        /// <param name="jfunc"></param>
        public void Delete_FriendLabel_Bulk(JSObject jfunc)
        {
            // Removes one label from many contacts. The first argument may be a JSON array of id
            // strings or a JSON array of objects carrying FriendWxId. The second argument is a
            // single numeric label id.
            jfunc.AddFunction("DeleteFriendLableBulk").Execute += async (o, t) =>
            {
                try
                {
                    CfrV8Context v8Context = Chromium.Remote.CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = t.Arguments.FirstOrDefault((p) => (p.IsFunction));
                    ///好友微信Id列表
                    var friendWxIdParam = t.Arguments[0].StringValue;
                    var friendWxIdList = new List<string>();
                    // Parsing first as plain strings handles '["a","b"]'. An array of objects such
                    // as '[{"FriendWxId":"a"}]' makes this throw, and the catch then reparses it
                    // as objects.
                    try
                    {
                        friendWxIdList = JsonConvert.DeserializeObject<List<string>>(friendWxIdParam);
                    }
                    catch (Exception)
                    {
                        // When the first parse throws, the assignment never happens, so the list
                        // is still the empty one created above and this branch is taken.
                        if (friendWxIdList.IsNull() || friendWxIdList.Count() <= 0)
                        {
                            var tmpFriendWxIdList = JsonConvert.DeserializeObject<List<FriendWxIdAllResponseViewModel>>(friendWxIdParam);
                            if (tmpFriendWxIdList.IsNull() || tmpFriendWxIdList.Count() <= 0)
                            {
                                Index._index.JsToast(false, "选择去标签的数据");
                            }

                            // Projects the objects to their ids, so
                            // '[{"FriendWxId":"a"},{"FriendWxId":"b"}]' becomes ["a","b"], the
                            // same shape the plain-string path gives.
                            friendWxIdList = tmpFriendWxIdList.Select(p => p.FriendWxId).ToList();

                        }
                    }

                    ///标签Id列表
                    var labelIdParam = t.Arguments[1].IntValue;
                    // The single label is wrapped in a one-item list so the same bulk request
                    // model as SaveFriendLableBulk can be used.
                    var labelIdList = new List<int>() { labelIdParam };
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Post($"{App.WebApiPath}friendlabel/del/mark/bulk", new FriendMarkBulkRequestViewModel()
                        {
                            FriendWxIds = friendWxIdList,
                            LabelIds = labelIdList
                        });
                        if (!result.ServerMsg.Success)
                        {
                            MyLog.LogE(result.ServerMsg.ErrContext);
                            Index._index.JsToast(false, result.ServerMsg.ErrContext);
                            V8CallBack.CallBack(v8Context, callback, "false");
                            return;
                        }
                        V8CallBack.CallBack(v8Context, callback, "true");
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        /// <summary>
        /// 批量给我的好友打备注/标签（按分组）
        /// </summary>
        /// <param name="jfunc"></param>
        private void Add_Mark_Group_Bulk(JSObject jfunc)
        {
            // Tags contacts chosen by filters rather than by explicit ids. The five arguments are,
            // in order: JSON array of own account ids, filter type number, JSON array of label
            // ids, JSON array of extend filters, and JSON array of detail items. The callback may
            // sit anywhere.
            jfunc.AddFunction("SaveFriendLableBulkGroup").Execute += async (o, t) =>
            {
                try
                {
                    CfrV8Context v8Context = Chromium.Remote.CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = t.Arguments.FirstOrDefault((p) => (p.IsFunction));
                    ///MyWxId列表
                    var myWxIdListParam = t.Arguments[0].StringValue;
                    // Each JSON argument is parsed on the calling thread, so a malformed one
                    // throws before the request and is only logged.
                    var myWxIdList = JsonConvert.DeserializeObject<List<string>>(myWxIdListParam);
                    ///筛选类型  筛选类型，1包含所选，2 不包含所选
                    int filterType = t.Arguments[1].IntValue;
                    ///标签集合
                    var labelIdParam = t.Arguments[2].StringValue;
                    var labelIdList = JsonConvert.DeserializeObject<List<int>>(labelIdParam);
                    ///扩展Id集合
                    var extendListParam = t.Arguments[3].StringValue;
                    var extendList = JsonConvert.DeserializeObject<List<ExtendRequestViewModel>>(extendListParam);
                    ///依次对应操作
                    var detailListParam = t.Arguments[4].StringValue;
                    // The detail items are sent in the order given, matching the comment that each
                    // is applied in turn.
                    var detialList = JsonConvert.DeserializeObject<List<FriendMarkGroupBulkDetailRequestViewModel>>(detailListParam);
                    var resultContext = "";
                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Post($"{App.WebApiPath}friendlabel/save/mark/group/bulk", new FriendMarkGroupBulkRequestViewModel()
                        {
                            MyWxIds = myWxIdList,
                            labelFilter = new LabelFilterRequestViewModel()
                            {
                                FilterType = filterType,
                                LabelIds = labelIdList
                            },
                            ExtendFilter = extendList,
                            Details = detialList
                        });
                        // Unlike the other handlers, the context is serialized to JSON, so a
                        // string context reaches the page quoted, and a null context arrives as
                        // the text null. This callback is called whether or not the request
                        // succeeded.
                        resultContext = JsonConvert.SerializeObject(result.ServerMsg.Context);
                        V8CallBack.CallBack(v8Context, callback, resultContext);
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
