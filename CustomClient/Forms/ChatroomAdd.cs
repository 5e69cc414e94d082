using CustomClient.JavaScriptV8;
using NetDimension.NanUI;
using System;

namespace CustomClient.Forms
{
    /// <summary>
    /// 群邀请链接窗口
    /// </summary>
    public class ChatroomAdd : Formium
    {
        public ChatroomAdd(string link) : base("http://res.app.local/chatroomadd.html?link=" + Uri.EscapeDataString(link))
        {
            Text = "加入群聊";
            V8EngineRegister.Register(GlobalObject);
        }
    }
}
