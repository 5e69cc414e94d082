using System.Text.RegularExpressions;

namespace Common
{
    public static class Unity
    {
        /// <summary>
        /// 是否为手机号
        /// </summary>
        public static bool IsMobilePhone(string phone)
        {
            return phone != null && Regex.IsMatch(phone, @"^1[3-9]\d{9}$");
        }
    }
}
