using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace CustomClient.Utils
{
    public static class UtilHelper
    {
        /// <summary>
        /// JSON with times written as yyyy-MM-dd HH:mm:ss
        /// </summary>
        public static string ConvertJsonStrWithDateTime(this object obj)
        {
            return JsonConvert.SerializeObject(obj, new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" });
        }

        /// <summary>
        /// The image as PNG in base64, without a data URI prefix.
        /// </summary>
        public static string ImageToBase64String(this Image img)
        {
            using (var ms = new MemoryStream())
            {
                img.Save(ms, ImageFormat.Png);
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }
}
