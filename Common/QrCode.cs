/*
 * Renders text as a QR code image, encodes it as PNG and returns it as a base64 data URI that can
 * be used directly as an image source.
 */
using System;
using System.IO;
using ZXing;
using ZXing.QrCode;

namespace Common
{
    public class QrCode
    {
        /// <summary>
        /// 生成二维码
        /// </summary>
        /// <param name="text">二维码的明码文本</param>
        /// <param name="width">图片宽度</param>
        /// <param name="height">图片高度</param>
        /// <returns></returns>
        public static string Generate(string text, int width = 300, int height = 300)
        {
            var w = new BarcodeWriter();
            // Setting UTF-8 with ECI disabled allows non-ASCII text to be encoded without adding
            // an ECI marker.
            var opt = new QrCodeEncodingOptions
            {
                DisableECI = true,
                CharacterSet = "UTF-8",
                Width = width,  //设置图片的宽度
                Height = height, //设置图片的高度
                Margin = 1      //设置图片的边距
            };
            w.Format = BarcodeFormat.QR_CODE; //设置条码格式
            w.Options = opt; //设置条码参数

            var img = w.Write(text);
            var ms = new MemoryStream();
            img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            var result = new byte[ms.Length];
            // Save leaves the position at the end of the stream, so it is rewound before the bytes
            // are copied out.
            ms.Position = 0;
            ms.Read(result, 0, (int)ms.Length);
            ms.Close();
            // The MIME prefix turns the bare base64 text into a complete data URI.
            return "data:image/png;base64," + Convert.ToBase64String(result);
        }
    }
}
