/*
 * Turns a remote voice-message path into a playable base64 MP3 data URI plus its length in
 * seconds, and caches the files under App.CacheFile. An AMR message is served from a cached MP3
 * when one exists. Otherwise the AMR is downloaded, converted to MP3 and read back, and a
 * background task then uploads the MP3, tells the backend the message's new content and deletes
 * the AMR. An MP3 message is only downloaded and cached.
 */
using Common;
using CustomClient.AppData;
using CustomClient.Common;
using CustomClient.Utils;
using Model.Request;
using System;
using System.Threading.Tasks;

namespace CustomClient.Utils
{
    /// <summary>
    /// 消息音频处理
    /// </summary>
    public static class MsgAudioUtils
    {
        /// <summary>
        /// 消息语言处理
        /// </summary>
        /// <param name="Content"></param>
        /// <returns></returns>
        public static (string, int) AudioHandle(string Content, int messageId = 0)
        {
            // Any exception, a null Content included, is logged and yields ("", 0), so the caller
            // gets an empty data URI and zero seconds instead of an error.
            try
            {
                string dataUri = "";
                var seconds = 0;
                // For example, Content "a/b/123.amr" gives strFileName "123.amr" and saveFileName
                // App.CacheFile + "123.amr". With no "/", LastIndexOf returns -1 and the whole
                // Content becomes the file name.
                var contentIndex = Content.LastIndexOf("/");
                var strFileName = System.IO.Path.GetFileName(Content.Substring(contentIndex + 1));
                var saveFileName = App.CacheFile + strFileName;
                if (saveFileName.ToLower().IndexOf(".amr") > -1)//微信audio
                {
                    // A cached MP3 named after the AMR means an earlier call already converted
                    // this message, so nothing is downloaded or converted.
                    if (System.IO.File.Exists(saveFileName.Replace(".amr", ".mp3")))
                    {
                        var cacheMp3 = FileHelper.GetFileBase64(saveFileName.Replace(".amr", ".mp3"));
                        dataUri = "data:audio/mp3;base64," + cacheMp3;
                        seconds = new NAudioRecorder().GetSeconds(saveFileName.Replace(".amr", ".mp3"));
                    }
                    else
                    {
                        var downloaded = QiNiuProvider.DownloadFile(Content, saveFileName);
                        // Both the download result and the file's presence must hold; otherwise
                        // dataUri stays empty and seconds stays 0.
                        if (System.IO.File.Exists(saveFileName) & downloaded)
                        {
                            string strMp3FileName = saveFileName.Replace(".amr", ".mp3");
                            var converted = SilkProvider.GetInstance().ConvertAmrToMp3(saveFileName, strMp3FileName);//将amr转mp3
                            if (converted)
                            {
                                // Waits in 100 ms steps, with no timeout, until the converted file
                                // is no longer in use, and only then reads its length.
                                while (FileHelper.IsFileInUse(strMp3FileName))
                                {
                                    System.Threading.Thread.Sleep(100);
                                }
                                seconds = new NAudioRecorder().GetSeconds(strMp3FileName);

                                if (converted)
                                {
                                    string base64 = FileHelper.GetFileBase64(strMp3FileName);//将新生成的mp3文件转成base64;
                                    // The task is not awaited, so the data URI is returned before
                                    // the upload finishes.
                                    Task.Factory.StartNew(() =>
                                    {
                                        var url = QiNiuProvider.UploadFile(strMp3FileName, strFileName.Replace(".amr", ".mp3"));
                                        if (url != null)
                                        {
                                            // A messageId of 0 means there is no message record to
                                            // update; the upload still happens and the AMR is
                                            // still deleted.
                                            if (messageId != 0)//commonMessageBase对象拿到的messageId）
                                            {
                                                ApiClient.Instance.Post($"{App.WebApiPath}message/change/content", new MessageContentRequestViewModel
                                                {
                                                    MessageId = messageId,
                                                    OldContent = Content,
                                                    NewContent = url
                                                });
                                            }
                                        }
                                        // Runs whether or not the upload returned a url, so
                                        // afterwards only the MP3 remains in the cache for the
                                        // next call.
                                        System.IO.File.Delete(saveFileName);//删除amr原格式，留下一个mp3的音频档
                                    });
                                    dataUri = "data:audio/mp3;base64," + base64;
                                }
                            }
                        }
                    }
                }
                else if (strFileName.ToLower().IndexOf(".mp3") > -1)//供抢红包检测使用的音频
                {
                    if (System.IO.File.Exists(saveFileName))
                    {
                        var cacheMp3 = FileHelper.GetFileBase64(saveFileName);
                        dataUri = "data:audio/mp3;base64," + cacheMp3;
                    }
                    else
                    {
                        var downloaded = QiNiuProvider.DownloadFile(Content, saveFileName);
                        if (System.IO.File.Exists(saveFileName) & downloaded)
                        {
                            string base64 = FileHelper.GetFileBase64(saveFileName);
                            dataUri = "data:audio/mp3;base64," + base64;
                        }
                    }
                    // Runs for both the cached MP3 and the freshly downloaded one.
                    seconds = new NAudioRecorder().GetSeconds(saveFileName);
                }
                return (dataUri, seconds);
            }
            catch (Exception ex)
            {
                MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                return ("", 0);
            }
        }
    }
}
