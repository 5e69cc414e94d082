using System;
using System.IO;

namespace CustomClient.AppData
{
    /// <summary>
    /// The client's local files, in the local folder beside the program.
    /// </summary>
    public static class Local
    {
        private static string Folder => Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "local")).FullName;

        /// <summary>
        /// 截图时隐藏窗口的标记
        /// </summary>
        public static string HideForm => Path.Combine(Folder, "hideform");

        /// <summary>
        /// 已登录过的标记
        /// </summary>
        public static string FirstLogin => Path.Combine(Folder, "firstlogin");

        /// <summary>
        /// 上次登录信息
        /// </summary>
        public static string Login => Path.Combine(Folder, "login.json");

        /// <summary>
        /// 本地版本号
        /// </summary>
        public static string VerName => Path.Combine(Folder, "vername.txt");

        /// <summary>
        /// 服务器最新版本，交给升级程序
        /// </summary>
        public static string VernameServer => Path.Combine(Folder, "vernameserver.json");
    }
}
