using NetDimension.NanUI;
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CustomClient.Tests
{
    /// <summary>
    /// Drives the real program as a user would: starts it on its own window thread, waits for its
    /// windows, makes page calls on them and answers its message boxes.
    /// </summary>
    public static class Client
    {
        public const int Timeout = 20000;

        /// <summary>
        /// Runs Program.Main on a new window thread, as the program starts.
        /// </summary>
        public static Thread Start()
        {
            var thread = new Thread(() => typeof(Index).Assembly.EntryPoint.Invoke(null, null)) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        public static T Wait<T>(Func<T> probe, int ms = Timeout)
        {
            var until = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < until)
            {
                var value = probe();
                if (!Equals(value, default(T))) return value;
                Thread.Sleep(50);
            }
            throw new TimeoutException("waited " + ms + " ms");
        }

        /// <summary>
        /// A form of the given kind once it is shown.
        /// </summary>
        public static T Shown<T>(Func<T> current) where T : Form => Wait(() =>
        {
            var form = current();
            return form != null && !form.IsDisposed && form.IsHandleCreated && form.Visible ? form : null;
        });

        /// <summary>
        /// Makes a page call and answers the result the function passes to its callback.
        /// </summary>
        public static string CallBack(this Formium form, string call, int ms = Timeout)
        {
            var task = form.Call(call);
            if (!task.Wait(ms)) throw new TimeoutException(call + " did not call back");
            return task.Result;
        }

        /// <summary>
        /// Waits for the next output line of the form that satisfies the test, after running act.
        /// </summary>
        public static string OutputOf(this Formium form, Func<string, bool> test, Action act, int ms = Timeout)
        {
            var line = new TaskCompletionSource<string>();
            Action<string> handler = text =>
            {
                if (test(text)) line.TrySetResult(text);
            };
            form.Output += handler;
            try
            {
                act();
                if (!line.Task.Wait(ms)) throw new TimeoutException("no such output");
                return line.Task.Result;
            }
            finally
            {
                form.Output -= handler;
            }
        }

        /// <summary>
        /// Waits for a message box, answers it with the given button and returns its text.
        /// </summary>
        public static string MessageBox(DialogResult answer = DialogResult.OK, int ms = Timeout)
        {
            var box = Wait(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible), ms);
            var text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            box.Invoke((Action)(() =>
            {
                Release(box);
                box.DialogResult = answer;
            }));
            return text;
        }

        /// <summary>
        /// Waits for a file or folder dialog and picks the given path in it; a null path cancels.
        /// </summary>
        public static void Pick(string path, int ms = Timeout)
        {
            // Mono's file dialog opens in the desktop folder and stops with a message box where
            // that folder is missing, as on a fresh machine.
            System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            var form = Wait(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible), ms);
            var dialog = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            form.Invoke((Action)(() =>
            {
                Release(form);
                if (path == null)
                {
                    form.DialogResult = DialogResult.Cancel;
                }
                else if (dialog is FileDialog)
                {
                    Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                    Field<Button>(dialog, "openSaveButton").PerformClick();
                }
                else
                {
                    ((FolderBrowserDialog)dialog).SelectedPath = path;
                    form.DialogResult = DialogResult.OK;
                }
            }));
        }

        /// <summary>
        /// Mono leaves message boxes and dialogs undisposed with their owner window set, and
        /// their finalizers then lay out an owner that may already be finalized, which stops the
        /// test run. Detached from the owner, neither finalizer touches the other.
        /// </summary>
        private static void Release(Form form) => form.Owner = null;

        private static T Field<T>(object owner, string name) => (T)typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        public static void Close(Form form)
        {
            if (form != null && !form.IsDisposed && form.IsHandleCreated) form.Invoke((Action)form.Close);
        }
    }
}
