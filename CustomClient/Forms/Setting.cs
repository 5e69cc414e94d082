using CustomClient.JavaScriptV8;
using NetDimension.NanUI;

namespace CustomClient.Forms
{
    /// <summary>
    /// 设置窗口
    /// </summary>
    public class Setting : Formium
    {
        public static Setting _setting;

        public Setting() : base("http://res.app.local/setting.html")
        {
            _setting = this;
            Text = "设置";
            V8EngineRegister.Register(GlobalObject);
        }

        /// <summary>
        /// 头像图片过大的提示
        /// </summary>
        public void JsToast()
        {
            ExecuteJavascript("JsToast();");
        }
    }
}
