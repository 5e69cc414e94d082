using CustomClient.JavaScriptV8;
using NetDimension.NanUI;

namespace CustomClient.Forms
{
    /// <summary>
    /// 修改密码窗口，页面调用 V8Setting.ChangeOldPwd
    /// </summary>
    public class ChangePwd : Formium
    {
        public static ChangePwd _changePwd;

        public ChangePwd() : base("http://res.app.local/changepwd.html")
        {
            _changePwd = this;
            Text = "修改密码";
            V8EngineRegister.Register(GlobalObject);
        }
    }
}
