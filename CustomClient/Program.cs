/*
 * Starts the client: installs global exception logging, loads and registers the browser resources,
 * requires an elevated administrator token, then asks the server for the newest version. If the
 * version differs, GetVersion saves the server details, starts the updater and kills every process
 * named CustomClient, which includes this one. Otherwise the login dialog runs, and an OK result
 * opens the main window. Exceptions that escape to Main are logged and mapped by type name to a
 * message box.
 */
using Chromium;
using Common;
using CustomClient.Common;
using CustomClient.Utils;
using Model.Response;
using NetDimension.NanUI;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace CustomClient
{
    static class Program
    {

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // 设置全局异常捕获模式
                Application.SetUnhandledExceptionMode(
                    UnhandledExceptionMode.CatchException);
                Application.ThreadException +=
                    new ThreadExceptionEventHandler(Application_ThreadException);

                AppDomain.CurrentDomain.UnhandledException +=
                    new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

                // 在创建任何控件之前允许用户以某种样式控制应用程序
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
                // If Load returns false, Main returns without any message.
                if (Bootstrap.Load())
                {
                    Bootstrap.RegisterFolderResources(Application.StartupPath, "assets.app.local");
                    Bootstrap.RegisterAssemblyResources(Assembly.GetExecutingAssembly(), null, "res.app.local");
                    Bootstrap.RegisterAssemblyResources(Assembly.GetExecutingAssembly(), null, "ss.custom.local");
                    if (!IsAdministrator())
                    {
                        MessageBox.Show("请使用管理员权限运行本软件!");
                        return;
                    }
                    // False means the updater has already been started, so login is skipped.
                    if (GetVersion())
                    {
                        if (new Login().ShowDialog() == DialogResult.OK)
                        {
                            // 运行在你注册的分发和代理客户端应用程序主窗体
                            Application.Run(new Index());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.LogE(ex.Message + "  --   " + ex.StackTrace);
                ErrorUtils.GetExceptionMsg(ex, string.Empty);
                // This matches on the type name string. Any NullReferenceException, wherever it is
                // thrown, gets the network message.
                switch (ex.GetType().Name)
                {
                    case "DllNotFoundException":
                        MessageBox.Show("缺少cefdll，可能是安装不正确或丢失文件。请联系神手多聊售后人员进行解决", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    case "NullReferenceException":
                        MessageBox.Show("网络异常，获取版本号失败，请检查网络是否正常后，重新尝试", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    default:
                        MessageBox.Show("系统错误", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                }
            }
        }
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            MyLog.LogE(e.Exception.Message + "  --   " + e.Exception.StackTrace);
        }
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = e.ExceptionObject as Exception;

            //记录日志或者其他处理
            MyLog.LogE(ex.Message + "  --   " + ex.StackTrace);
        }
        private static bool GetVersion()
        {
            bool continueStartup = true;
            string version = FileHelper.GetFileStr(AppData.Local.VerName);

            if (version == "")
            {
                version = "1.0.0.1";
            }
            var message = ApiClient.Instance.Get(AppData.App.WebApiPath + "/version/get/new");
            if (message.ServerMsg.Success)
            {
                var data = JsonConvert.DeserializeObject<VersionResponseViewModel>(message.ServerMsg.Context.ToString());
                if (version != data.Name)
                {
                    // The updater reads the saved server details, so they must be written before
                    // it starts.
                    FileHelper.SetFileStr(AppData.Local.VernameServer, JsonConvert.SerializeObject(data));
                    Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CustomClient.Update.exe"));

                    // The list includes the current process, so this call can end the app. Older
                    // instances are killed first because the list is ordered by start time.
                    KillProcess("CustomClient");
                    continueStartup = false;
                }
            }
            return continueStartup;
        }
        private static void KillProcess(string processName)
        {
            try
            {
                Process[] myproc = Process.GetProcessesByName(processName);

                //得到所有打开的进程 
                foreach (Process thisproc in myproc.OrderBy(p => p.StartTime))
                {
                    thisproc.Kill();
                }
            }
            catch (Exception)
            {
            }
        }
        static bool IsAdministrator()
        {
            WindowsIdentity current = WindowsIdentity.GetCurrent();
            WindowsPrincipal windowsPrincipal = new WindowsPrincipal(current);
            // Under UAC, an administrator running without elevation is not in this role, so the
            // check returns false.
            return windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
