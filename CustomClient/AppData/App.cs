using CustomClient.Utils;
using Model.Response;
using System;
using System.Collections.Generic;
using System.IO;

namespace CustomClient.AppData
{
    /// <summary>
    /// The running client's state: the server address, the logged-in operator and the switches.
    /// </summary>
    public static class App
    {
        /// <summary>
        /// 接口地址，以/结尾
        /// </summary>
        public static string WebApiPath => ConfigHelper.GetAppConfig("WebApiPath");

        /// <summary>
        /// 语音缓存目录
        /// </summary>
        public static string CacheFile => Folder(Directory.GetCurrentDirectory() + "//cache//");

        /// <summary>
        /// 图片缓存目录
        /// </summary>
        public static string ImgCacheFile => Directory.GetCurrentDirectory() + "//imgcache//";

        public static string UserName { get; set; }

        public static string UserCnName { get; set; }

        public static string HeadImg { get; set; }

        public static string GroupName { get; set; }

        public static string Phone { get; set; }

        public static int CompanyId { get; set; }

        /// <summary>
        /// 违禁词
        /// </summary>
        public static List<BanWordResponseViewModel> BanWords { get; set; }

        /// <summary>
        /// 消息免打扰的好友
        /// </summary>
        public static List<DeviceFriendWMResponseViewModel> NoDisturbFriends { get; } = new List<DeviceFriendWMResponseViewModel>();

        public static bool IsCheckSend { get; set; }

        public static DateTime LastSendTime { get; set; }

        public static DateTime LastRecordTime { get; set; }

        /// <summary>
        /// 新消息播放声音
        /// </summary>
        public static bool IsPalySound { get; set; } = true;

        /// <summary>
        /// 客服在线
        /// </summary>
        public static bool IsOnline { get; set; } = true;

        private static string Folder(string path)
        {
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
