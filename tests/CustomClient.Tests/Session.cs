using Backend;
using CustomClient.AppData;
using System;
using System.IO;
using System.Threading;

namespace CustomClient.Tests
{
    /// <summary>
    /// The backend stand-in, started once for all tests, and a main window reached by the
    /// program's own start and login with the seeded account.
    /// </summary>
    public static class Session
    {
        private static Thread main;

        static Session()
        {
            Server.Start();
        }

        public static void Backend()
        {
        }

        public static Index Index
        {
            get
            {
                if (main != null && main.IsAlive && Index._index != null && !Index._index.IsDisposed) return Index._index;
                Stop();
                Server.Reset();
                File.Delete(Local.VerName);
                main = Client.Start();
                Client.Shown(() => Login._login).Call("V8User.Login('operator', 'abc12345', false, false)");
                return Client.Shown(() => Index._index);
            }
        }

        /// <summary>
        /// Closes the program's windows, so that its start returns.
        /// </summary>
        public static void Stop()
        {
            Backend();
            Client.Close(Index._index);
            Client.Close(Login._login);
            main?.Join(Client.Timeout);
            Index._index = null;
            Login._login = null;
        }
    }

    /// <summary>
    /// Closes the main window after a class's tests, so that the program's start returns and the
    /// test run can end.
    /// </summary>
    public class SessionClosing : IDisposable
    {
        public void Dispose() => Session.Stop();
    }
}
