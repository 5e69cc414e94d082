using Model.Response;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace CustomClient.Model
{
    /// <summary>
    /// Process-wide static state with no locking: every form and thread sees the same values, and
    /// nothing here clears them on logout.
    /// </summary>
    public static class LoginInfo
    {
        public static string Token { get; set; }


        /// <summary>
        /// 我的设备列表
        /// </summary>
        public static List<DeviceMeResponseViewModel> listMyDevicesWx { get; set; }
        /// <summary>
        /// Separate list from listMyDevicesWx; both start null until assigned.
        /// </summary>
        public static List<DeviceMeResponseViewModel> lastlistMyDevicesWx { get; set; }
    }
    /// <summary>
    /// 用户自动登录信息
    /// </summary>
    public class UserAutoLoginInfo
    {
        public string UserName { get; set; }

        /// <summary>
        /// Encrypted for the current Windows user (Protect); Unprotect gives the password back.
        /// </summary>
        public string UserPwd { get; set; }

        public static string Protect(string pwd)
        {
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(pwd), null, DataProtectionScope.CurrentUser));
        }

        public static string Unprotect(string userPwd)
        {
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(userPwd), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// 记住密码状态  true 记住密码
        /// </summary>
        public bool RemloginStatus { get; set; }

        /// <summary>
        /// 自动登录状态 true 自动登录
        /// </summary>
        public bool AutologinStatus { get; set; }

        /// <summary>
        /// 登录时间
        /// </summary>
        public DateTime LoginTime { get; set; }
    }
}
