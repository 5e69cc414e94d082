/*
 * Stand-in for the browser library's script values (Chromium.Remote): a value is a string, number,
 * bool, null, an object with named values, or a function backed by C# code.
 */
using Chromium.Remote.Event;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Chromium
{
    public enum CfxV8PropertyAttribute
    {
        None = 0,
        ReadOnly = 1,
        DontEnum = 2,
        DontDelete = 4
    }
}

namespace Chromium.Remote
{
    public class CfrV8Accessor
    {
    }

    public class CfxRemoteCallContext
    {
        public void Enter()
        {
        }

        public void Exit()
        {
        }
    }

    public class CfrV8Value
    {
        private readonly object value;
        private readonly Action<CfrV8Value[]> function;

        internal CfrV8Value(object value, Action<CfrV8Value[]> function = null)
        {
            this.value = value;
            this.function = function;
        }

        /// <summary>
        /// A function value whose call runs the given code with the call's arguments.
        /// </summary>
        public static CfrV8Value CreateFunction(Action<CfrV8Value[]> function) => new CfrV8Value(null, function);

        public static CfrV8Value CreateObject(CfrV8Accessor accessor) => new CfrV8Value(new Dictionary<string, CfrV8Value>());

        public static CfrV8Value CreateBool(bool value) => new CfrV8Value(value);

        public static CfrV8Value CreateString(string value) => new CfrV8Value(value);

        public static CfrV8Value CreateInt(int value) => new CfrV8Value(value);

        public static CfrV8Value CreateNull() => new CfrV8Value(null);

        public bool IsFunction => function != null;

        /// <summary>
        /// The text of a string value; other values read as an empty string, as in the browser.
        /// </summary>
        public string StringValue => value as string ?? string.Empty;

        public int IntValue => value is int i ? i : 0;

        public bool BoolValue => value is bool b && b;

        public object Value => value;

        public IDictionary<string, CfrV8Value> Properties => value as Dictionary<string, CfrV8Value>;

        public bool SetValue(string key, CfrV8Value v, CfxV8PropertyAttribute attribute)
        {
            if (Properties == null) return false;
            Properties[key] = v;
            return true;
        }

        public CfrV8Value ExecuteFunction(CfrV8Value thisObject, CfrV8Value[] arguments)
        {
            function?.Invoke(arguments);
            return CreateNull();
        }

        public CfxRemoteCallContext CreateRemoteCallContext() => new CfxRemoteCallContext();
    }

    /// <summary>
    /// The script context of one page. Handlers run on its form's thread, where it is current.
    /// </summary>
    public class CfrV8Context
    {
        [ThreadStatic]
        private static CfrV8Context current;

        internal CfrV8Context(Control owner)
        {
            TaskRunner = new CfrTaskRunner(owner);
        }

        public CfrTaskRunner TaskRunner { get; }

        public static CfrV8Context GetCurrentContext() => current;

        internal static CfrV8Context Swap(CfrV8Context context)
        {
            var old = current;
            current = context;
            return old;
        }

        public bool Enter()
        {
            return true;
        }

        public bool Exit()
        {
            return true;
        }
    }

    public class CfrTask
    {
        public event CfrEventHandler Execute;

        internal void Run() => Execute?.Invoke(this, new CfrEventArgs());
    }

    /// <summary>
    /// Runs posted tasks later on the page's thread; a closed page takes no more tasks.
    /// </summary>
    public class CfrTaskRunner
    {
        private readonly Control owner;

        internal CfrTaskRunner(Control owner)
        {
            this.owner = owner;
        }

        public bool PostTask(CfrTask task)
        {
            if (owner.IsDisposed || !owner.IsHandleCreated) return false;
            owner.BeginInvoke((Action)task.Run);
            return true;
        }
    }
}

namespace Chromium.Remote.Event
{
    public class CfrEventArgs : EventArgs
    {
    }

    public delegate void CfrEventHandler(object sender, CfrEventArgs e);

    public class CfrV8HandlerExecuteEventArgs : CfrEventArgs
    {
        public CfrV8HandlerExecuteEventArgs(CfrV8Value[] arguments)
        {
            Arguments = arguments;
        }

        public CfrV8Value[] Arguments { get; }
    }

    public delegate void CfrV8HandlerExecuteEventHandler(object sender, CfrV8HandlerExecuteEventArgs e);
}

namespace Chromium.Event
{
    /// <summary>
    /// Arguments of the browser's own events.
    /// </summary>
    public class CfxEventArgs : EventArgs
    {
    }
}
