using CustomClient.JavaScriptV8;
using NetDimension.NanUI;
using System;

namespace CustomClient.Forms
{
    /// <summary>
    /// 合并转发的聊天记录窗口
    /// </summary>
    public class MessageMerge : Formium
    {
        public MessageMerge(string content) : base("http://res.app.local/messagemerge.html?content=" + Uri.EscapeDataString(content))
        {
            Text = "聊天记录";
            V8EngineRegister.Register(GlobalObject);
        }
    }
}
