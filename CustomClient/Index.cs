using CustomClient.JavaScriptV8;
using CustomClient.Utils;
using NetDimension.NanUI;
using Newtonsoft.Json;

namespace CustomClient
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public class Index : Formium
    {
        public static Index _index;

        /// <summary>
        /// 语音消息录音
        /// </summary>
        public static NAudioRecorder recorder = new NAudioRecorder();

        public Index() : base("http://res.app.local/index.html")
        {
            _index = this;
            Text = "客服工作台";
            V8EngineRegister.Register(GlobalObject);
        }

        /// <summary>
        /// 在页面上显示提示，可在任意线程调用
        /// </summary>
        public void JsToast(bool success, string message)
        {
            ExecuteJavascript($"JsToast({JsonConvert.SerializeObject(success)}, {JsonConvert.SerializeObject(message)});");
        }

        /// <summary>
        /// 截图已放入剪贴板，页面随后粘贴
        /// </summary>
        public void captureSuccess()
        {
            ExecuteJavascript("captureSuccess();");
        }
    }
}
