/*
 * The file storage client. An upload posts the file's bytes to the storage's upload address under
 * its key and answers the file's public address; a download fetches any address into a local file.
 * Both addresses come from the program's settings (QiNiuUpload, QiNiuDomain).
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;

namespace Common
{
    public static class QiNiuProvider
    {
        private static string UploadPath => ConfigurationManager.AppSettings["QiNiuUpload"];

        private static string Domain => ConfigurationManager.AppSettings["QiNiuDomain"];

        /// <summary>
        /// 上传本地文件，返回文件地址；失败返回null
        /// </summary>
        public static string UploadFile(string path, string key)
        {
            return UploadFile(File.ReadAllBytes(path), key);
        }

        /// <summary>
        /// 上传文件内容，返回文件地址；失败返回null
        /// </summary>
        public static string UploadFile(byte[] data, string key)
        {
            try
            {
                using (var client = new WebClient())
                {
                    client.UploadData(UploadPath + Uri.EscapeDataString(key), "POST", data);
                }
                return Domain + key;
            }
            catch (Exception ex)
            {
                MyLog.LogE("上传文件失败 " + key + " " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 下载文件到本地
        /// </summary>
        public static bool DownloadFile(string url, string path)
        {
            try
            {
                using (var client = new WebClient())
                {
                    client.DownloadFile(url, path);
                }
                return true;
            }
            catch (Exception ex)
            {
                MyLog.LogE("下载文件失败 " + url + " " + ex.Message);
                if (File.Exists(path)) File.Delete(path);
                return false;
            }
        }
    }
}
