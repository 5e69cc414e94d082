using System;
using System.IO;
using System.Text;

namespace CustomClient.Utils
{
    public static class FileHelper
    {
        /// <summary>
        /// 读取文本文件，文件不存在返回空字符串
        /// </summary>
        public static string GetFileStr(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : "";
        }

        public static void SetFileStr(string path, string content)
        {
            File.WriteAllText(path, content, Encoding.UTF8);
        }

        public static bool FileExist(string path)
        {
            return File.Exists(path);
        }

        public static string GetFileBase64(string path)
        {
            return Convert.ToBase64String(GetFileByte(path));
        }

        public static byte[] GetFileByte(string path)
        {
            return File.ReadAllBytes(path);
        }

        public static void SaveFileBase64(string base64, string path)
        {
            File.WriteAllBytes(path, Convert.FromBase64String(base64));
        }

        /// <summary>
        /// 文件是否正被其他程序写入
        /// </summary>
        public static bool IsFileInUse(string path)
        {
            try
            {
                using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    return false;
                }
            }
            catch (IOException)
            {
                return true;
            }
        }
    }
}
