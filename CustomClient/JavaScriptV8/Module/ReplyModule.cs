/*
 * Exposes a V8Reply object with four script functions. Each reads positional arguments, takes the
 * first function argument as the callback, and calls the web service's reply-template endpoints on
 * a background task. The V8 context is captured on the handler thread and handed to V8CallBack, so
 * results reach the page after the script call has already returned. Changing a device's reply
 * state also sends an operation log on a separate task that is not awaited. GetReplyTemplate does
 * not await its task, so its handler finishes as soon as the work is queued.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Chromium.Remote;
using Chromium.Remote.Event;
using Chromium.WebBrowser;
using Chromium.Event;
using CustomClient.AppData;
using Common;
using CustomClient.Utils;
using Model;
using Model.Request;
using CustomClient.Common;

namespace CustomClient.JavaScriptV8.Module
{
    /// <summary>
    /// 回复
    /// </summary>
    public class ReplyModule : IV8EngineRegister
    {
        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="object"></param>
        public void Register(JSObject @object)
        {
            // This is a separate object from V8RedPocket, so its Change function does not clash
            // with the one registered there.
            var jfunc = @object.AddObject("V8Reply");
            #region 设备回复
            //获取设备回复
            GetDeviceReply(jfunc);
            //修改设备回复
            Change(jfunc);
            //获取回复模板
            GetReplyTemplate(jfunc);
            //设置回复模板
            SetReplyTemplate(jfunc);
            #endregion
        }
        #region 设备回复
        /// <summary>
        /// 获取设备回复
        /// </summary>
        /// <param name="jfunc"></param>
        void GetDeviceReply(JSObject jfunc)
        {
            // The script name GetReplyWithDevice differs from the method name, and the page calls
            // it with only a callback.
            jfunc.AddFunction("GetReplyWithDevice").Execute += async (object sender, CfrV8HandlerExecuteEventArgs args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    await Task.Factory.StartNew(() => {

                        var apiMsg = CustomClient.Common.ApiClient.Instance.Get(App.WebApiPath + "replytemplate/get/device");
                        // There is no Success check: the callback always receives the converted
                        // Context, whether or not the service call succeeded.
                        V8CallBack.CallBack(v8Context, callback, apiMsg.ServerMsg.Context.ConvertToString());
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
                return;
            };
        }

        /// <summary>
        /// 修改设备回复
        /// </summary>
        /// <param name="jfunc"></param>
        void Change(JSObject jfunc)
        {
            jfunc.AddFunction("Change").Execute += async (object sender, CfrV8HandlerExecuteEventArgs args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    //参数接口
                    var _Id = args.Arguments[0].IntValue;
                    // Index 0 is the id and index 1 the new state; the same pair feeds both the
                    // request and the log text.
                    var _IsOpen = args.Arguments[1].BoolValue;

                    await Task.Factory.StartNew(() => {
                        var apiMsg = CustomClient.Common.ApiClient.Instance.Post(App.WebApiPath + "replytemplate/change", new ChangeOpenRequestViewModel()
                        {
                            Id = _Id,
                            IsOpen = _IsOpen
                        });

                        // Started without await, so the log request runs alongside the rest of
                        // this task and the callback below does not wait for it; it is sent even
                        // when the change call reported failure.
                        Task.Factory.StartNew(() =>
                        {
                            // true gives "开启" and false gives "关闭"; for id 7 turned on, the third
                            // log argument reads "开启通过好友回复:7".
                            var StatusTitle = _IsOpen ? "开启" : "关闭";
                            //发送日志
                            LogSaveApiHelper.SaveLog(StatusTitle + "通过好友回复", StatusTitle + "通过好友回复", StatusTitle + "通过好友回复:"+_Id);
                        });

                        if (apiMsg.ServerMsg.Success)
                        {
                            V8CallBack.CallBack(v8Context, callback, apiMsg.ServerMsg.Context.ConvertToString());
                        }
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
                return;
            };
        }
        /// <summary>
        /// 获取回复模板
        /// </summary>
        /// <param name="jfunc"></param>
        void GetReplyTemplate(JSObject jfunc)
        {
            // This handler is not async: it queues the task and returns at once, so the catch
            // covers only reading the arguments and starting the task, not the service call.
            jfunc.AddFunction("GetReplyTemplate").Execute += (object sender, CfrV8HandlerExecuteEventArgs args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    //参数接口
                    var _Id = args.Arguments[0].IntValue;
                     
                        Task.Factory.StartNew(() => {
                            // Index 0 is the device id and is appended to the query string as
                            // deviceId; only a successful reply reaches the callback.
                            var apiMsg = CustomClient.Common.ApiClient.Instance.Get(App.WebApiPath + "replytemplate/get/replytemplate?deviceId="+_Id);
                            if (apiMsg.ServerMsg.Success)
                            {
                                V8CallBack.CallBack(v8Context, callback, apiMsg.ServerMsg.Context.ConvertToString());
                            }
                        });
                    
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
                return;
            };
        }

        /// <summary>
        /// 设置回复模板
        /// </summary>
        /// <param name="jfunc"></param>
        void SetReplyTemplate(JSObject jfunc)
        {
            jfunc.AddFunction("SetReplyTemplate").Execute += async (object sender, CfrV8HandlerExecuteEventArgs args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    //参数接口
                    var _DeivceId = args.Arguments[0].IntValue;
                    // Index 0 is the device id and index 1 the template group id; they fill
                    // DeivceId and ReplyTemplateGroupsId in that order.
                    var _ReplyTemplateGroupsId = args.Arguments[1].IntValue;
                    await Task.Factory.StartNew(() => {
                        var apiMsg = CustomClient.Common.ApiClient.Instance.Post(App.WebApiPath + "replytemplate/set", new ReplyTemplateDeviceRequestViewModel()
                        {
                            DeivceId = _DeivceId,
                            ReplyTemplateGroupsId = _ReplyTemplateGroupsId
                        });
                        // A failed reply produces no callback and no log entry.
                        if (apiMsg.ServerMsg.Success)
                        {
                            V8CallBack.CallBack(v8Context, callback, apiMsg.ServerMsg.Context.ConvertToString());
                        }
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
                return;
            };
        }

        #endregion
    }
}
