/*
 * Exposes a V8ZOrderMessage object to page JavaScript with GetMsg, ReadMsg and CheckNoRead. Each
 * function captures the current V8 context and the first function-typed argument, runs a GET
 * request on a background task and passes a string result to that callback through V8CallBack.
 * When the server reports failure, the error text is logged and the callback is never invoked, so
 * the page gets no reply. Because each task is awaited inside the try, exceptions thrown in the
 * background are also caught and logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Chromium.WebBrowser;
using Chromium.Remote;
using Chromium.Remote.Event;

using Common;
using Model;
using Model.Response;

using CustomClient.AppData;
using CustomClient.Utils;
using CustomClient.Common;
using System.Windows.Forms;
using Chromium;

namespace CustomClient.JavaScriptV8.Module
{
   public class ZOrderMessageModule : IV8EngineRegister
    {
        /// <summary>
        /// Adds the V8ZOrderMessage child object and attaches the three functions to it.
        /// </summary>
        public void Register(JSObject @object)
        {
            JSObject jfunc = @object.AddObject("V8ZOrderMessage");
            GetMsg(jfunc);
            ReadMsg(jfunc);
            CheckNoRead(jfunc);
        }


        /// <summary>
        /// 获取消息
        /// </summary>
        private void GetMsg(JSObject jfunc)
        {
            jfunc.AddFunction("GetMsg").Execute += async (sender, args) =>
            {
                try
                {
                    // Captured before starting the task, while still on the thread running the JS
                    // call, so the callback can target this context from the worker thread.
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    await Task.Factory.StartNew(() =>
                    {
                        ApiReceiveMsg response = ApiClient.Instance.Get(App.WebApiPath + "/zordermessage/get");
                        if (!response.ServerMsg.Success)
                        {
                            MyLog.LogE(response.ServerMsg.ErrContext);
                            return;
                        }
                        // The server's Context is expected to be a JSON array of messages.
                        List<ZOrderMessageResponseViewModel> list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ZOrderMessageResponseViewModel>>(response.ServerMsg.Context.ConvertToString());
                        // Turns newlines into <br/> so the page shows line breaks; for example
                        // "a\nb" becomes "a<br/>b". Null or empty Context values are skipped.
                        list.ForEach(m => {
                            if (!string.IsNullOrEmpty(m.Context))
                                m.Context = m.Context.Replace("\n", "<br/>");
                        });
                        // The list is serialized with UtilHelper.ConvertJsonStrWithDateTime rather
                        // than plain JsonConvert.
                        V8CallBack.CallBack(v8Context, callback, UtilHelper.ConvertJsonStrWithDateTime(list));
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }
        /// <summary>
        /// 设置已读
        /// </summary>
        private void ReadMsg(JSObject jfunc)
        {
            jfunc.AddFunction("ReadMsg").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    // The message id must be the first argument. The callback is found separately
                    // by type, so it can come after the id.
                    int id = args.Arguments[0].IntValue;
                    await Task.Factory.StartNew(() =>
                    {
                        // The id is placed directly into the query string of a GET request.
                        ApiReceiveMsg response = ApiClient.Instance.Get(App.WebApiPath + $"/zordermessage/change/read?id={id}");
                        if (!response.ServerMsg.Success)
                        {
                            MyLog.LogE(response.ServerMsg.ErrContext);
                            return;
                        }
                        // The callback receives the server's Context in its string form without
                        // further parsing.
                        V8CallBack.CallBack(v8Context, callback, response.ServerMsg.Context.ToString());
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }
        /// <summary>
        /// Takes no arguments besides the callback and returns the server's unread check result as
        /// a string.
        /// </summary>
        private void CheckNoRead(JSObject jfunc)
        {
            jfunc.AddFunction("CheckNoRead").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    await Task.Factory.StartNew(() =>
                    {
                        ApiReceiveMsg response = ApiClient.Instance.Get(App.WebApiPath + $"/zordermessage/check/noread");
                        if (!response.ServerMsg.Success)
                        {
                            MyLog.LogE(response.ServerMsg.ErrContext);
                            return;
                        }
                        V8CallBack.CallBack(v8Context, callback,response.ServerMsg.Context.ToString());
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
