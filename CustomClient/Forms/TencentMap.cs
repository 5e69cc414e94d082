using CustomClient.JavaScriptV8;
using NetDimension.NanUI;
using System;

namespace CustomClient.Forms
{
    /// <summary>
    /// 位置消息的地图窗口
    /// </summary>
    public class TencentMap : Formium
    {
        public TencentMap(string pointX, string pointY, string scale, string label, string poiName)
            : base($"http://res.app.local/map.html?pointX={Uri.EscapeDataString(pointX)}&pointY={Uri.EscapeDataString(pointY)}&scale={Uri.EscapeDataString(scale)}&label={Uri.EscapeDataString(label)}&poiName={Uri.EscapeDataString(poiName)}")
        {
            Text = "位置";
            V8EngineRegister.Register(GlobalObject);
        }
    }
}
