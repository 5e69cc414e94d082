/*
 * Exposes native functions to page script under a V8DeviceMe object, so a page can fetch from the
 * web service the contacts bound to the device, the current account, and search results. Each
 * function reads its arguments and the current V8 context on the calling thread. It then runs the
 * blocking HTTP request inside a started task and hands the reply text to the first function
 * argument through V8CallBack.CallBack. Failures are only logged, and in those cases the page
 * callback is never invoked, so a page cannot count on always getting a reply.
 */
using Chromium.Remote;
using Chromium.Remote.Event;
using Chromium.WebBrowser;
using Common;
using CustomClient.AppData;
using CustomClient.Common;
using CustomClient.Utils;
using Model;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace CustomClient.JavaScriptV8.Module
{
    public class DeviceMeModule : IV8EngineRegister
    {
        /// <summary>
        /// 生成modle.
        /// </summary>
        public void Register(JSObject @object)
        {
            // Functions added below become members of this child object, so once Register has run,
            // script reaches them as V8DeviceMe.GetFriends and so on.
            JSObject jsObject = @object.AddObject("V8DeviceMe");

            //获取设备绑定的微友列表
            Get_DeviceFriends(jsObject);
            //获取当前微信
            Get_CurrentFriends_Wechat(jsObject);
            //搜索微友
            Search(jsObject);
        }

        /// <summary>
        /// 获取设备绑定的微友列表
        /// </summary>
        private void Get_DeviceFriends(JSObject jfunc)
        {
            jfunc.AddFunction("GetFriends").Execute += async (o, args) =>
            {
                try
                {
                    // Captured before the task starts, so the callback can later be run against
                    // the context of the page that made the call.
                    var v8Context = CfrV8Context.GetCurrentContext();
                    // The callback is the first argument that is a function, wherever it sits in
                    // the list; if none is passed, this is null.
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Get(App.WebApiPath + "deviceme/get/lastfriend");
                        // Unlike the other functions, this one does not check the result for
                        // Success, and it serializes Context to JSON rather than passing it
                        // through ToString.
                        var res = Newtonsoft.Json.JsonConvert.SerializeObject(result.ServerMsg.Context);
                        V8CallBack.CallBack(v8Context, callback, res);
                    });
                }
                catch (Exception ex)
                {
                    // Exceptions thrown inside the task surface at the await and land here as
                    // well; the page gets no callback.
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        /// <summary>
        /// 获取当前微信
        /// </summary>
        private void Get_CurrentFriends_Wechat(JSObject jfunc)
        {
            jfunc.AddFunction("GetCurretWechat").Execute += async (o, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    await Task.Factory.StartNew(() =>
                    {
                        var result = ApiClient.Instance.Get(App.WebApiPath + "deviceme/get/only");
                        if (!result.ServerMsg.Success)
                        {
                            MyLog.LogE(result.ServerMsg.ErrContext);
                            return;
                        }

                        V8CallBack.CallBack(v8Context, callback, result.ServerMsg.Context.ToString());
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        /// <summary>
        /// 搜索微友
        /// </summary>
        private void Search(JSObject jfunc)
        {
            jfunc.AddFunction("Search").Execute += async (o, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    // The search text must be the first argument, with the callback placed after
                    // it.
                    var whereStr = args.Arguments[0].StringValue;

                    // An empty or null search sends no request and fires no callback.
                    if (string.IsNullOrEmpty(whereStr))
                    {
                        return;
                    }

                    await Task.Factory.StartNew(() =>
                    {
                        // The search text is percent-encoded, so "a b&c" is sent as "a%20b%26c"
                        // and cannot break the query string.
                        var result = ApiClient.Instance.Get($"{App.WebApiPath}deviceme/get/where?whereStr={Uri.EscapeDataString(whereStr)}");
                        if (!result.ServerMsg.Success)
                        {
                            MyLog.LogE(result.ServerMsg.ErrContext);
                            return;
                        }

                        V8CallBack.CallBack(v8Context, callback, result.ServerMsg.Context.ToString());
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
