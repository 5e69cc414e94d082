using Chromium.WebBrowser;

namespace CustomClient.JavaScriptV8
{
    /// <summary>
    /// A script module: adds its own object and functions to the page's root object.
    /// </summary>
    public interface IV8EngineRegister
    {
        void Register(JSObject @object);
    }
}
