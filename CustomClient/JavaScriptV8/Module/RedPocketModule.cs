/*
 * Exposes a V8RedPocket object to the page with seven script functions. Each one reads positional
 * arguments, takes the first function argument as the callback, and runs a blocking web service
 * call on a background task. The V8 context is captured on the handler thread before the task
 * starts, so V8CallBack can deliver the service's Context text back to the page. Because each
 * Execute handler is an async lambda, the script call returns before the service answers, and
 * results arrive only through the callback. Failures while reading arguments or inside the awaited
 * task are logged and never rethrown to the page.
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
    /// 红包
    /// </summary>
    public class RedPocketModule : IV8EngineRegister
    {
        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="object"></param>
        public void Register(JSObject @object)
        {
            // Every function below is attached to this one object, so the page reaches them as
            // V8RedPocket.Name, and Register has to run before the page calls any of them.
            var jfunc = @object.AddObject("V8RedPocket");
            #region 设备红包
            //获取设备红包
            GetDeviceRedPocket(jfunc);
            //修改设备红包
            Change(jfunc);
            //打开红包
            Open(jfunc);
            //退款
            Refund(jfunc);
            //发送充值提醒
            SendWalletNotice(jfunc);
            //发送红包
            Send(jfunc);
            //问是否已抢完
            CheckIsOver(jfunc);
            #endregion
        }
        #region 设备红包
        /// <summary>
        /// 获取设备红包
        /// </summary>
        /// <param name="jfunc"></param>
        void GetDeviceRedPocket(JSObject jfunc)
        {
            // GetDevice takes no data arguments; the only argument it uses is a callback, found
            // wherever it sits in the list.
            jfunc.AddFunction("GetDevice").Execute += async (object sender, CfrV8HandlerExecuteEventArgs args) =>
            {
                try
                {
                    // Read here, on the thread running the handler, because the task below runs on
                    // another thread and passes this context to V8CallBack to reach the page.
                    var v8Context = CfrV8Context.GetCurrentContext();
                    // The callback is the first argument that is a function, in any position; if
                    // the page passes none, this is null.
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    // Awaiting makes the handler hand control back to V8 here, so the script call
                    // itself yields no value, and any exception from the service call comes back
                    // through the await into the catch below.
                    await Task.Factory.StartNew(() => {
                       
                        var apiMsg= CustomClient.Common.ApiClient.Instance.Get(App.WebApiPath + "redpocket/get/device");
                        // There is no Success check here, so the page gets whatever Context holds
                        // even for a failed call; a null Context makes ToString throw, which is
                        // logged and leaves the page without a callback.
                        V8CallBack.CallBack(v8Context, callback, apiMsg.ServerMsg.Context.ToString());
                    });
                }
                catch (Exception ex)
                {
                    // Errors are only logged, so a script waiting on its callback never hears
                    // back.
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
                return;
            };
        }

        /// <summary>
        /// 修改设备红包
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
                    // Arguments are positional: index 0 is the record id and index 1 the new open
                    // state; if the page passes fewer arguments, the indexing throws and the catch
                    // logs it.
                    var _IsOpen = args.Arguments[1].BoolValue;

                    await Task.Factory.StartNew(() => {
                        var apiMsg = CustomClient.Common.ApiClient.Instance.Post(App.WebApiPath + "redpocket/change", new ChangeOpenRequestViewModel()
                        {
                            Id = _Id,
                            IsOpen= _IsOpen
                        });
                        // Only a successful reply reaches the callback; on failure nothing is
                        // logged or returned, so the page sees no response.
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
        /// 打开红包
        /// </summary>
        /// <param name="jfunc"></param>
        void Open(JSObject jfunc)
        {
            jfunc.AddFunction("Open").Execute += async (object sender, CfrV8HandlerExecuteEventArgs args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    //参数接口
                    var imei = args.Arguments[0].StringValue;
                    var messageGuid = args.Arguments[1].StringValue;
                    // The page must pass imei, message guid, type, friend id and link url in that
                    // order, which differs from the order the request fields are set below.
                    var type = args.Arguments[2].IntValue;
                    var friendWxId = args.Arguments[3].StringValue;
                    var linkUrl = args.Arguments[4].StringValue;

                    await Task.Factory.StartNew(() => {
                        var apiMsg = CustomClient.Common.ApiClient.Instance.Post(App.WebApiPath + "redpocket/open", new OpenRedPocketRequestViewModel()
                        {
                            Imei = imei,
                            MessageGuid = messageGuid,
                            FriendWxId= friendWxId,
                            Type = type,
                            LinkUrl = linkUrl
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
        /// 退款
        /// </summary>
        /// <param name="jfunc"></param>
        void Refund(JSObject jfunc)
        {
            jfunc.AddFunction("Refund").Execute += async (object sender, CfrV8HandlerExecuteEventArgs args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    //参数接口
                    var imei = args.Arguments[0].StringValue;
                    var type = args.Arguments[1].IntValue;
                    var linkUrl = args.Arguments[2].StringValue;
                    await Task.Factory.StartNew(() => {
                        // Refund reuses the open-request model and fills only Imei, Type and
                        // LinkUrl, leaving MessageGuid and FriendWxId at their defaults.
                        var apiMsg = CustomClient.Common.ApiClient.Instance.Post(App.WebApiPath + "redpocket/refund", new OpenRedPocketRequestViewModel()
                        {
                            Imei = imei,
                            Type = type,
                            LinkUrl = linkUrl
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
        /// 发送充值提醒
        /// </summary>
        /// <param name="jfunc"></param>
        void SendWalletNotice(JSObject jfunc)
        {
            jfunc.AddFunction("SendWalletNotice").Execute += async (object sender, CfrV8HandlerExecuteEventArgs args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    //参数接口
                    var imei = args.Arguments[0].StringValue;

                    await Task.Factory.StartNew(() => {
                        // The imei is appended to the query string exactly as the page passed it,
                        // with nothing added around it.
                        var apiMsg = CustomClient.Common.ApiClient.Instance.Get(App.WebApiPath + "redpocket/send/wallet/notice?imei=" + imei);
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
        /// 发送红包
        /// </summary>
        /// <param name="jfunc"></param>
        void Send(JSObject jfunc)
        {
            jfunc.AddFunction("Send").Execute += async (object sender, CfrV8HandlerExecuteEventArgs args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    //参数接口
                    var imei = args.Arguments[0].StringValue;
                    var friendWxId = args.Arguments[1].StringValue;
                    var contentType = args.Arguments[2].IntValue;
                    var redPocketType = args.Arguments[3].IntValue;
                    // Amount comes in as text and is parsed to decimal inside the task, so "12.50"
                    // becomes 12.50m; text that does not parse throws FormatException there, which
                    // surfaces through the await, is logged, and sends no callback.
                    var amount = args.Arguments[4].StringValue;
                    var num = args.Arguments[5].IntValue;
                    var content = args.Arguments[6].StringValue;
                    var bindSerial = args.Arguments[7].StringValue;
                    var password = args.Arguments[8].StringValue;
                    await Task.Factory.StartNew(() => {
                        // Only the RSA-encrypted form of the password goes into the request, and
                        // both the amount parsing and the encryption run on the background thread
                        // before the post.
                        var apiMsg = CustomClient.Common.ApiClient.Instance.Post(App.WebApiPath + "redpocket/send", new SendRedPocketRequestViewModel()
                        {
                            Imei = imei,
                            FriendWxId = friendWxId,
                            ContentType = contentType,
                            RedPocketType = redPocketType,
                            Amount = decimal.Parse(amount),
                            Num = num,
                            Content = content,
                            BindSerial = bindSerial,
                            Password = CustomClient.Common.RsaClient.RSAEncrypt(password)
                        });
                        // Send is the only function here that reports failure to the page: the
                        // server's error text is logged, shown through Index._index.JsToast, and
                        // the callback receives the string "false" in place of a result.
                        if (apiMsg.ServerMsg.Success)
                        {
                            V8CallBack.CallBack(v8Context, callback, apiMsg.ServerMsg.Context.ConvertToString());
                        }
                        else
                        {
                            // Logging, toast and callback run in this order on the background
                            // thread; the "false" callback lets the page stop waiting even when
                            // the send failed.
                            MyLog.LogE(apiMsg.ServerMsg.ErrContext);
                            Index._index.JsToast(false, apiMsg.ServerMsg.ErrContext);
                            V8CallBack.CallBack(v8Context, callback, "false");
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
        /// 问是否已抢完
        /// </summary>
        /// <param name="jfunc"></param>
        void CheckIsOver(JSObject jfunc)
        {
            jfunc.AddFunction("CheckIsOver").Execute += async (object sender, CfrV8HandlerExecuteEventArgs args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    //参数接口
                    var messageGuid = args.Arguments[0].StringValue;
                    // CheckIsOver also reuses the open-request model and sets only MessageGuid and
                    // MyWxId: index 0 is the message guid and index 1 the caller's own id.
                    var myWxId = args.Arguments[1].StringValue;

                    await Task.Factory.StartNew(() => {
                        var apiMsg = CustomClient.Common.ApiClient.Instance.Post(App.WebApiPath + "redpocket/check/isover", new OpenRedPocketRequestViewModel()
                        {
                            MessageGuid = messageGuid,
                            MyWxId = myWxId
                        });
                        // As with Change, Open and Refund, a failed reply produces no callback
                        // here.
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
