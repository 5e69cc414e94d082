/*
 * Adds V8KeyWord.Change to the page. It posts a keyword id, its open flag and the app's online
 * state to the keyword/change web API on a background task. It then saves an audit log entry and,
 * on success, calls the page's callback.
 */
using global::Common;
using Chromium.Remote;
using Chromium.Remote.Event;
using Chromium.WebBrowser;
using System;
using System.Linq;
using System.Threading.Tasks;
using CustomClient.Utils;

namespace CustomClient.JavaScriptV8.Module
{
    public class KeyWordModule : IV8EngineRegister
    {
        public void Register(JSObject @object)
        {
            var v8 = @object.AddObject("V8KeyWord");
            Change(v8);
        }

        private void Change(JSObject jfunc)
        {
            jfunc.AddFunction("Change").Execute += async (object sender, CfrV8HandlerExecuteEventArgs args) => {
                try
                {
                    // The context and callback are captured before the await so the callback can
                    // still run in this page context afterwards.
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    // The first argument must be the keyword id and the second the open flag; a
                    // missing argument throws and is logged below.
                    var _Id = args.Arguments[0].IntValue;
                    var _IsOpen = args.Arguments[1].BoolValue;

                   await Task.Factory.StartNew(()=> {
                                var _ApiReceiveMsg = CustomClient.Common.ApiClient.Instance.Post(AppData.App.WebApiPath + "keyword/change",
                                   new global::Model.Request.KeyWordChangeOpenRequestViewModel { Id = _Id, IsOpen = _IsOpen,IsOnline = AppData.App.IsOnline });
                                // The audit log is not awaited, so saving it neither delays the
                                // callback nor sends its errors to the catch below.
                                Task.Factory.StartNew(() => {
                                    var _Way = _IsOpen ? "开启" : "关闭";
                                    CustomClient.Common.LogSaveApiHelper.SaveLog(_Way + "关键词", _Way + "关键词", _Way + "关键词:" + _Id);
                                });
                                // The callback only runs on a successful response, so on failure
                                // the page gets no reply.
                                if (_ApiReceiveMsg.ServerMsg.Success)
                                {
                                    V8CallBack.CallBack(v8Context, callback, _ApiReceiveMsg.ServerMsg.Success.ConvertToString());
                                }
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
