/*
 * Stand-in for the NanUI browser form. It renders no HTML: it shows the page's address, a one-line
 * script box and an output box. A page call typed into the script box, such as
 * V8KeyWord.Change(3, true), runs the function registered on GlobalObject with those JSON literal
 * arguments and a callback; every callback result and every ExecuteJavascript text is written to
 * the output (the box shows the first 10000 characters of a longer line: it is slow with long
 * lines; Output still gets the whole line). Call makes the same call from code.
 */
using Chromium.Remote;
using Chromium.WebBrowser;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NetDimension.NanUI
{
    public class Formium : Form
    {
        private static readonly Regex CallPattern = new Regex(@"^\s*([\w\.]+)\.(\w+)\s*\((.*)\)\s*;?\s*$", RegexOptions.Singleline);
        private readonly TextBox output;
        private readonly TextBox script;
        private readonly CfrV8Context context;

        public Formium(string url)
        {
            Url = url;
            Text = url;
            Size = new Size(900, 600);
            context = new CfrV8Context(this);
            output = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
            script = new TextBox { Dock = DockStyle.Bottom };
            script.KeyDown += (sender, e) =>
            {
                if (e.KeyCode != Keys.Enter) return;
                e.SuppressKeyPress = true;
                var line = script.Text;
                script.Clear();
                Run(line, null);
            };
            Controls.Add(output);
            Controls.Add(script);
            Controls.Add(new Label { Text = url, Dock = DockStyle.Top });
        }

        public string Url { get; }

        public JSObject GlobalObject { get; } = new JSObject();

        /// <summary>
        /// Raised with every line written to the output box.
        /// </summary>
        public event Action<string> Output;

        public void ExecuteJavascript(string code)
        {
            Write(code);
        }

        /// <summary>
        /// Makes a page call on the form's thread; the task ends with the result the function
        /// first passes to its callback.
        /// </summary>
        public Task<string> Call(string call)
        {
            var done = new TaskCompletionSource<string>();
            BeginInvoke((Action)(() => Run(call, done)));
            return done.Task;
        }

        private void Run(string call, TaskCompletionSource<string> done)
        {
            try
            {
                var match = CallPattern.Match(call);
                if (!match.Success) throw new ArgumentException("not a page call: " + call);
                var owner = match.Groups[1].Value.Split('.').Aggregate(GlobalObject, (o, name) => o.Objects[name]);
                var function = owner.Functions[match.Groups[2].Value];
                var callback = CfrV8Value.CreateFunction(values =>
                {
                    var text = JsonConvert.SerializeObject(ToJson(values.FirstOrDefault()));
                    Write(call.Trim() + " → " + text);
                    done?.TrySetResult(values.FirstOrDefault()?.Properties?["result"].StringValue);
                });
                var arguments = JArray.Parse("[" + match.Groups[3].Value + "]").Select(FromJson).Concat(new[] { callback }).ToArray();
                var old = CfrV8Context.Swap(context);
                var oldSync = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(new FormContext(this));
                try
                {
                    function.Invoke(arguments);
                }
                finally
                {
                    CfrV8Context.Swap(old);
                    SynchronizationContext.SetSynchronizationContext(oldSync);
                }
            }
            catch (Exception ex)
            {
                Write(call.Trim() + " → " + ex.Message);
                done?.TrySetException(ex);
            }
        }

        private void Write(string line)
        {
            if (InvokeRequired)
            {
                BeginInvoke((Action)(() => Write(line)));
                return;
            }
            output.AppendText((line.Length > 10000 ? line.Substring(0, 10000) + "…" : line) + Environment.NewLine);
            Output?.Invoke(line);
        }

        // Resumes a page function after its await on this form's thread. Mono's own WinForms context
        // posts to the first window thread of the process, which is gone once a program started
        // before (in the tests) has ended.
        private class FormContext : SynchronizationContext
        {
            private readonly Control form;

            public FormContext(Control form)
            {
                this.form = form;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                if (form.IsHandleCreated && !form.IsDisposed) form.BeginInvoke(d, state);
            }

            public override SynchronizationContext CreateCopy() => this;
        }

        private static CfrV8Value FromJson(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.String: return CfrV8Value.CreateString((string)token);
                case JTokenType.Integer: return CfrV8Value.CreateInt((int)token);
                case JTokenType.Boolean: return CfrV8Value.CreateBool((bool)token);
                case JTokenType.Object:
                    var obj = CfrV8Value.CreateObject(new CfrV8Accessor());
                    foreach (var p in ((JObject)token).Properties()) obj.SetValue(p.Name, FromJson(p.Value), Chromium.CfxV8PropertyAttribute.None);
                    return obj;
                default: return CfrV8Value.CreateNull();
            }
        }

        private static JToken ToJson(CfrV8Value value)
        {
            if (value?.Properties != null) return new JObject(value.Properties.Select(p => new JProperty(p.Key, ToJson(p.Value))));
            return value?.Value == null ? JValue.CreateNull() : new JValue(value.Value);
        }
    }
}
