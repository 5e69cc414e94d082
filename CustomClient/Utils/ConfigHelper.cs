using System.Configuration;

namespace CustomClient.Utils
{
    public static class ConfigHelper
    {
        /// <summary>
        /// 读取程序配置 appSettings
        /// </summary>
        public static string GetAppConfig(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
