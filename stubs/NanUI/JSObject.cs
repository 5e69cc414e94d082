/*
 * Stand-in for the browser library's script object tree (Chromium.WebBrowser): named objects that
 * hold named functions, each raising Execute when the page calls it.
 */
using Chromium.Remote;
using Chromium.Remote.Event;
using System.Collections.Generic;

namespace Chromium.WebBrowser
{
    public class JSObject
    {
        public Dictionary<string, JSObject> Objects { get; } = new Dictionary<string, JSObject>();

        public Dictionary<string, JSFunction> Functions { get; } = new Dictionary<string, JSFunction>();

        public JSObject AddObject(string name)
        {
            var child = new JSObject();
            Objects[name] = child;
            return child;
        }

        public JSFunction AddFunction(string name)
        {
            var function = new JSFunction();
            Functions[name] = function;
            return function;
        }
    }

    public class JSFunction
    {
        public event CfrV8HandlerExecuteEventHandler Execute;

        internal void Invoke(CfrV8Value[] arguments) => Execute?.Invoke(this, new CfrV8HandlerExecuteEventArgs(arguments));
    }
}
