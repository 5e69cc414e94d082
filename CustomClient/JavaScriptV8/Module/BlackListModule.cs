/*
 * Exposes a V8BlackList object to page script. Its functions list the blocklist labels, save a
 * blocked friend with a label, fetch the current account's blocklist entry for a friend, and
 * remove one. Each function reads its arguments and the current V8 context on the calling thread,
 * runs the backend request on a worker thread, and returns the result to the first function
 * argument through V8CallBack. Failures are logged; a call that throws gives the script no reply.
 */
using Chromium.Remote.Event;
using Chromium.WebBrowser;
using CustomClient.Common;
using CustomClient.AppData;
using Model;
using Model.Request;
using Newtonsoft.Json;
using System.Linq;
using System.Threading.Tasks;
using Chromium.Remote;
using Common;
using CustomClient.Utils;

namespace CustomClient.JavaScriptV8.Module
{
    public class BlackListModule : IV8EngineRegister
    {
        public void Register(JSObject @object)
        {
            // All five registered functions are added to this one V8BlackList object.
            var blacklist = @object.AddObject("V8BlackList");
            GetBlacklist_Lable(blacklist);
            GetBlacklist_ByWxId(blacklist);
            Save_BlackListByWechat_Id(blacklist);
            Get_Blacklist_By_WechatUserId(blacklist);
            Delete_BlackList_ByWechatId(blacklist);
        }

        /// <summary>
        /// 获取黑名单标签列表
        /// </summary>
        /// <param name="jfunc"></param>
        public void GetBlacklist_Lable(JSObject jfunc)
        {
            jfunc.AddFunction("GetBlackListLable").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    await Task.Factory.StartNew(() =>
                    {
                        var respone = ApiClient.Instance.Get($"{App.WebApiPath}blacklist/get/label");
                        // The label list is returned through ConvertToString of the Context, while
                        // GetBlackListByWechatUserId serializes with JsonConvert, so the text the
                        // script receives depends on ConvertToString.
                        V8CallBack.CallBack(v8Context, callback, respone.ServerMsg.Context.ConvertToString());
                    });
                   
                }
                catch (System.Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        /// <summary>
        /// 查询黑名单，wechatid不为空是条件查询
        /// </summary>
        /// <param name="jfunc"></param>
        public void GetBlacklist_ByWxId(JSObject jfunc)
        {
            jfunc.AddFunction("GetBlackListByWxId").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    // The id is read by position from the first argument, so the script must pass
                    // it before the callback.
                    var wechatId = args.Arguments[0].StringValue;
                    await Task.Factory.StartNew(() =>
                    {
                        var respone = ApiClient.Instance.Get($"{App.WebApiPath}blacklist/get?wxId={wechatId}");
                        V8CallBack.CallBack(v8Context, callback, respone.ServerMsg.Context.ConvertToString());
                    });
                }
                catch (System.Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        /// <summary>
        /// 保存拉黑信息
        /// </summary>
        /// <param name="jfunc"></param>
        public void Save_BlackListByWechat_Id(JSObject jfunc)
        {
            jfunc.AddFunction("SaveBlackListByWechatId").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    // The expected call shape is (wechatId, labelId, callback). The callback is
                    // found by type, but the two data values are read by position, so they must
                    // come first.
                    var wechatId = args.Arguments[0].StringValue;
                    var lableId = args.Arguments[1].IntValue;
                    await Task.Factory.StartNew(() =>
                    {
                        var respone = ApiClient.Instance.Post($"{App.WebApiPath}blacklist/save", new BlacklistRequestViewModel
                        {
                            FriendWxId = wechatId,
                            LabelId = lableId
                        });
                        // A failed save also logs the server's ErrContext. Either way the callback
                        // runs and receives "True" or "False" from bool.ToString.
                        if (!respone.ServerMsg.Success)
                        {
                            MyLog.LogE(respone.ServerMsg.ErrContext);
                        }
                        V8CallBack.CallBack(v8Context, callback, respone.ServerMsg.Success.ToString());
                    });
                }
                catch (System.Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        /// <summary>
        /// 查询友滴黑名单
        /// </summary>
        /// <param name="jfunc"></param>
        public void Get_Blacklist_By_WechatUserId(JSObject jfunc)
        {
            jfunc.AddFunction("GetBlackListByWechatUserId").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    var wechatId = args.Arguments[0].StringValue;
                    // A null or empty id returns without any request, and the callback is never
                    // called.
                    if (!string.IsNullOrEmpty(wechatId))
                    {
                        await Task.Factory.StartNew(() =>
                        {
                            var response = ApiClient.Instance.Get($"{App.WebApiPath}blacklist/get/own?friendWxId={wechatId}");
                            // On failure only the error is logged and the callback is not invoked,
                            // unlike save and delete, which always report a result.
                            if (response.ServerMsg.Success)
                            {
                                V8CallBack.CallBack(v8Context, callback, JsonConvert.SerializeObject(response.ServerMsg.Context));
                            }
                            else
                            {
                                MyLog.LogE(response.ServerMsg.ErrContext);
                            }
                        });
                    }
                }
                catch (System.Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        public void Delete_BlackList_ByWechatId(JSObject jfunc)
        {
            jfunc.AddFunction("DelBlackListByWechatUserId").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    var wechatId = args.Arguments[0].StringValue;
                    await Task.Factory.StartNew(() =>
                    {
                        // The removal is sent as a GET request. As with save, the callback always
                        // receives "True" or "False", and a failure also logs the server's
                        // ErrContext.
                        var respone = ApiClient.Instance.Get($"{App.WebApiPath}blacklist/del?friendWxId={wechatId}");
                        if (!respone.ServerMsg.Success)
                        {
                            MyLog.LogE(respone.ServerMsg.ErrContext);
                        }
                        V8CallBack.CallBack(v8Context, callback, respone.ServerMsg.Success.ToString());
                    });
                }
                catch (System.Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }
    }
}
