using CustomClient.JavaScriptV8;
using NetDimension.NanUI;

namespace CustomClient.Forms
{
    /// <summary>
    /// 帮助与反馈窗口
    /// </summary>
    public class HelpNew : Formium
    {
        public HelpNew() : base("http://res.app.local/help.html")
        {
            Text = "帮助";
            V8EngineRegister.Register(GlobalObject);
        }
    }
}
