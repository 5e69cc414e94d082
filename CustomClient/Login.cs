using CustomClient.JavaScriptV8;
using NetDimension.NanUI;
using Newtonsoft.Json;

namespace CustomClient
{
    /// <summary>
    /// 登录窗口：登录页调用 V8User.Login，成功后以 OK 关闭
    /// </summary>
    public class Login : Formium
    {
        public static Login _login;

        public Login() : base("http://res.app.local/login.html")
        {
            _login = this;
            Text = "登录";
            V8EngineRegister.Register(GlobalObject);
        }

        /// <summary>
        /// 在登录页上显示提示
        /// </summary>
        public void ShowToast(string message, int milliseconds)
        {
            ExecuteJavascript($"ShowToast({JsonConvert.SerializeObject(message)}, {milliseconds});");
        }
    }
}
