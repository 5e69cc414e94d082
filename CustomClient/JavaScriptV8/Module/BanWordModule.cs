/*
 * Exposes V8BanWord.GetBanWord to page script. A call fetches the banned-word list from the
 * backend on a worker thread, serializes the server's Context to JSON and passes it to the first
 * function argument through V8CallBack.
 */
using Chromium.Remote.Event;
using Chromium.WebBrowser;
using CustomClient.Common;
using CustomClient.AppData;
using Model;
using Newtonsoft.Json;
using System.Linq;
using System.Threading.Tasks;
using Chromium.Remote;
using Common;
using CustomClient.Utils;

namespace CustomClient.JavaScriptV8.Module
{
    public class BanWordModule: IV8EngineRegister
    {
        public void Register(JSObject @object)
        {
            var jobj = @object.AddObject("V8BanWord");
            GetBanWord(jobj);
        }

        /// <summary>
        /// 获取屏蔽词列表
        /// </summary>
        /// <param name="jfunc"></param>
        public void GetBanWord(JSObject jfunc)
        {
            jfunc.AddFunction("GetBanWord").Execute += async (sender, args) =>
            {
                try
                {
                    // Captured here, on the thread running the script call, so the worker can hand
                    // it to V8CallBack, which re-enters it to run the callback.
                    var v8Context = CfrV8Context.GetCurrentContext();
                    // If no function argument is given, callback is null and V8CallBack does
                    // nothing, so the request still runs but its result is dropped.
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    await Task.Factory.StartNew(() =>
                    {
                        var r = ApiClient.Instance.Get($"{App.WebApiPath}banword/getlist");
                        V8CallBack.CallBack(v8Context, callback, JsonConvert.SerializeObject(r.ServerMsg.Context));
                    });
                   
                }
                catch (System.Exception ex)
                {
                    // Exceptions from the request or the callback surface through the awaited task
                    // and are only logged; the script gets no reply.
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }
    }
}
