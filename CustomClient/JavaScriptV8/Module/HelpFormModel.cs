/*
 * Adds a V8HelpForm object to the page whose ShowHelp function opens the HelpNew window as a modal
 * dialog. Any exception raised while opening it is written to the error log rather than returned
 * to the page.
 */
using global::Common;
using Chromium.Remote;
using Chromium.Remote.Event;
using Chromium.WebBrowser;
using System;
using System.Linq;
using System.Windows.Forms;
using CustomClient.Forms;
using CustomClient.Utils;

namespace CustomClient.JavaScriptV8.Module
{
    public class HelpFormModel : IV8EngineRegister
    {
        public void Register(JSObject @object)
        {
            var v8 = @object.AddObject("V8HelpForm");
            // Attaches ShowHelp to the V8HelpForm object created just above.
            Show_HelpForm(v8);
        }

        public  void Show_HelpForm(JSObject jfunc)
        {
            jfunc.AddFunction("ShowHelp").Execute += async (object sender, CfrV8HandlerExecuteEventArgs args) => {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    var from = new HelpNew();
                    // ShowDialog blocks this handler until the user closes the help window.
                    from.ShowDialog();
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }
    }
}
