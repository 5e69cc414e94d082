/*
 * Lets an embedded page's JavaScript manage social-feed posts through one object of functions.
 * Each function reads positional arguments, posts a request to the backend through ApiClient, and
 * answers through the JavaScript function found among its arguments. The two file pickers turn a
 * local video or image into a base64 data URL. Send later strips that header, uploads the bytes
 * through QiNiuProvider and puts the returned values in its request. Fetch functions pass post and
 * comment text through ToHtmlText before serializing it back. Every handler catches and only logs
 * its own exceptions, so any failure leaves the page's callback uncalled.
 */
using Chromium.Remote;
using Chromium.WebBrowser;
using CustomClient.AppData;
using CustomClient.Common;
using CustomClient.Utils;
using Model.Request;
using Model.Response;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Shell32;
using Common;
using System.IO;
using Unity.Ext;
using CustomClient.Common.BusinessType;

namespace CustomClient.JavaScriptV8.Module
{
    /// <summary>
    /// Holds no fields, so everything a handler needs comes from that call's arguments or from the
    /// backend.
    /// </summary>
    public class FriendCircleModule: IV8EngineRegister
    {
        /// <summary>
        /// Creates the V8FriendsCircle object on the given JSObject and attaches every handler to
        /// it under the name passed to AddFunction. Each helper only subscribes an Execute handler,
        /// so the order of these calls has no effect.
        /// </summary>
        public void Register(JSObject @object)
        {
            JSObject jfunc = @object.AddObject("V8FriendsCircle");

            //点赞
            ThumbUp(jfunc);

            //发送朋友圈                       
            Send_FriendCircle(jfunc);
            //打开视频文件
            Open_Dialog(jfunc);

            //打开文章图片文件
            Open_ArticleImageDialog(jfunc);
            //获得所有朋友圈
            Get_FriendCircle(jfunc);

            //删除朋友圈    
            Delete_FriendCircle(jfunc);

            //朋友圈点赞
            PraiseSingle_FriendCircle(jfunc);

            //朋友圈评论
            Comment_FriendCircle(jfunc);

            //朋友圈回复
            Reply_FriendCircle(jfunc);

            //获得评论和赞           
            Get_CommentAndLike(jfunc);

            //根据SnsId获得单个朋友圈
            Get_FriendCircleSingle(jfunc);

            //获得朋友圈根据过滤条件
            Get_FriendCircleWithFilter(jfunc);
        }

        /// <summary>
        /// Sends one praise request covering several accounts, with a count and a MinTime..MaxTime
        /// range. The lambda contains no await, so the Post runs synchronously on the thread that
        /// raised Execute, unlike the handlers below that move their work to a pool task.
        /// </summary>
        private void ThumbUp(JSObject jfunc)
        {
            jfunc.AddFunction("ThumbUp").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    // The callback is the first argument that is a function, wherever it sits, so
                    // it can follow the positional values; if the page passes none, this is null.
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    var wxidstr = args.Arguments[0].StringValue;
                    // Argument 0 must be a JSON array of account objects; malformed JSON throws
                    // here and ends in the catch, so nothing is sent.
                    var myWxIdList = JsonConvert.DeserializeObject<List<MyWxRequestViewModel>>(wxidstr);

                    int praiseCount = args.Arguments[1].IntValue;
                    int minTime = args.Arguments[2].IntValue;
                    int maxTime = args.Arguments[3].IntValue;

                    var apiResult = ApiClient.Instance.Post($"{App.WebApiPath}friendcircle/praise", new global::Model.Request.PraiseRequestViewModel()
                    {
                        MyWxs = myWxIdList,
                        PraiseCount = praiseCount,
                        MinTime = minTime,
                        MaxTime = maxTime
                    });

                    // Only the success flag, converted with ConvertToString, reaches the page; the
                    // server's error text is not passed on.
                    V8CallBack.CallBack(v8Context, callback, apiResult.ServerMsg.Success.ConvertToString());
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }

        /// <summary>
        /// Publishes one post for every account in argument 0; the post kind in argument 1 decides
        /// which media argument is checked and uploaded before the request is built.
        /// </summary>
        private void Send_FriendCircle(JSObject jfunc)
        {
            jfunc.AddFunction("Send").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    #region 参数
                    // The page must pass fifteen values in exactly this order; shifting one
                    // changes the meaning of every later index.
                    var wxidstr = args.Arguments[0].StringValue;
                    var myWxIdList = JsonConvert.DeserializeObject<List<MyWxRequestViewModel>>(wxidstr);

                    int type = args.Arguments[1].IntValue;
                    string content = args.Arguments[2].StringValue;
                    string images = args.Arguments[3].StringValue;
                    string video = args.Arguments[4].StringValue;
                    string articleTitle = args.Arguments[5].StringValue;
                    string articleImage = args.Arguments[6].StringValue;
                    string articleUrl = args.Arguments[7].StringValue;
                    int minTime = args.Arguments[8].IntValue;
                    int maxTime = args.Arguments[9].IntValue;
                    bool addWatermark = args.Arguments[10].BoolValue;
                    int lookUpType = args.Arguments[11].IntValue;
                    var labelIdListstr = args.Arguments[12].StringValue;
                    // Label ids arrive as a JSON array of integers, for example "[3,5]" becomes a
                    // list holding 3 and 5.
                    var labelIdList = JsonConvert.DeserializeObject<List<int>>(labelIdListstr);

                    string selfComment = args.Arguments[13].StringValue;

                    var remindstr = args.Arguments[14].StringValue;
                    // Remind ids arrive as a JSON array of strings and are joined with commas when
                    // the request is built.
                    var remindList = JsonConvert.DeserializeObject<List<string>>(remindstr);
                    #endregion

                    // Decoding, uploading and the HTTP call run on a pool task; the context
                    // captured above is handed to CallBack so the answer still reaches the page's
                    // V8 context.
                    await Task.Factory.StartNew(() =>
                    {
                        // The images argument is deserialized for every post kind, but only the
                        // image branch reads the list.
                        var imagelist = JsonConvert.DeserializeObject<List<string>>(images);

                        // Fields for post kinds that were not chosen keep these empty values, so a
                        // text post sends an empty image list and empty video and article strings.
                        var imageConvertList = new List<string>();
                        string videoConvert = string.Empty;
                        string articleTitleConvert = string.Empty;
                        string articleImageConvert = string.Empty;
                        string articleUrlConvert = string.Empty;

                        // An image post with a null or empty list shows a toast and returns from
                        // the task without calling the callback, so the page never gets an answer.
                        if (type == (int)FriendCircleType.图片朋友圈)
                        {
                            //判断是否有图片
                            if (BaseClass.IsNull(imagelist) || imagelist.Count() <= 0)
                            {
                                Index._index.JsToast(false, "图片不能为空");
                                return;
                            }

                            imagelist.ForEach(image =>
                            {
                                // The pattern removes the data URL header whatever the image
                                // subtype. For example, "data:image/jpeg;base64,ABC" leaves "ABC",
                                // which is decoded and uploaded under a hyphen-free GUID name
                                // ending in .png.
                                Regex regex = new Regex(@"data:image/(.*);base64,");

                                //去掉base64前缀
                                var imageBase64Str = regex.Replace(image, "");
                                image = QiNiuProvider.UploadFile(Convert.FromBase64String(imageBase64Str), Guid.NewGuid().ToString().Replace("-", "") + ".png");

                                // Uploads happen one at a time in list order, so imageConvertList
                                // keeps the page's order. Bad base64 or a failed upload throws out
                                // of the task, is rethrown by the await, and is only logged.
                                imageConvertList.Add(image);
                            });
                        }

                        #region 文章朋友圈
                        // An article post checks the image, title and URL in that order and stops
                        // at the first empty one with its own toast and no callback. Only the
                        // image is uploaded; the title and URL are sent as given.
                        if (type == (int)FriendCircleType.文章朋友圈)
                        {
                            if (BaseClass.IsNull(articleImage))
                            {
                                Index._index.JsToast(false, "文章图片不能为空");
                                return;
                            }
                            if (BaseClass.IsNull(articleTitle))
                            {
                                Index._index.JsToast(false, "文章标题不能为空");
                                return;
                            }
                            if (BaseClass.IsNull(articleUrl))
                            {
                                Index._index.JsToast(false, "文章链接不能为空");
                                return;
                            }

                            //上传文件                            
                            Regex regex = new Regex(@"data:image/(.*);base64,");

                            //去掉base64前缀
                            var imageBase64Str = regex.Replace(articleImage, "");
                            articleImage = QiNiuProvider.UploadFile(Convert.FromBase64String(imageBase64Str), Guid.NewGuid().ToString().Replace("-", "") + ".png");

                            articleTitleConvert = articleTitle;
                            articleImageConvert = articleImage;
                            articleUrlConvert = articleUrl;
                        }
                        #endregion

                        #region 视频朋友圈
                        // A video post expects a data URL such as the one OpenVideoFile returns.
                        // Its header is stripped the same way, and the bytes are uploaded under a
                        // GUID name ending in .mp4.
                        if (type == (int)FriendCircleType.视频朋友圈)
                        {
                            //判断是否有视频
                            if (BaseClass.IsNull(video))
                            {
                                Index._index.JsToast(false, "视频不能为空");
                                return;
                            }

                            Regex regex = new Regex(@"data:video/(.*);base64,");

                            //去掉base64前缀
                            var imageBase64Str = regex.Replace(video, "");
                            video = QiNiuProvider.UploadFile(Convert.FromBase64String(imageBase64Str), Guid.NewGuid().ToString().Replace("-", "") + ".mp4");

                            videoConvert = video;
                        }
                        #endregion

                        // Remind is sent as a single string: a list holding "a" and "b" becomes
                        // "a,b", and a null or empty list becomes an empty string.
                        var apiResult = ApiClient.Instance.Post($"{App.WebApiPath}friendcircle/send", new global::Model.Request.FriendCircleRequestViewModel()
                        {
                            MyWxs = myWxIdList,
                            Type = type,
                            Content = content,
                            Images = imageConvertList,
                            Video = videoConvert,
                            ArticleTitle = articleTitleConvert,
                            ArticleImage = articleImageConvert,
                            ArticleUrl = articleUrlConvert,
                            MinTime = minTime,
                            MaxTime = maxTime,
                            AddWatermark = addWatermark,
                            LookUpType = lookUpType,
                            LabelIdList = labelIdList,
                            SelfComment = selfComment,
                            Remind = BaseClass.IsNull(remindList) || remindList.Count() <= 0 ? string.Empty : string.Join(",", remindList),
                        });
                        // A failed send is toasted and logged, but execution goes on, so the audit
                        // entry is still saved and the page still receives the false flag.
                        if (!apiResult.ServerMsg.Success)
                        {
                            Index._index.JsToast(false, apiResult.ServerMsg.ErrContext);
                            MyLog.LogE(apiResult.ServerMsg.ErrContext);
                        }

                        // Saves an audit entry naming every account id, joined with commas,
                        // together with the post text, whether or not the send succeeded.
                        LogSaveApiHelper.SaveLog("发布朋友圈", "对应微信号：" + string.Join(",", myWxIdList.Select(a => a.MyWxId)), $"发布朋友圈，内容：{content}");

                        V8CallBack.CallBack(v8Context, callback, apiResult.ServerMsg.Success.ConvertToString());
                    });
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }

        /// <summary>
        /// Lets the user pick one .mp4 file and rejects it by size or duration; otherwise the file
        /// goes back to the page as a data URL for Send.
        /// </summary>
        private void Open_Dialog(JSObject jfunc)
        {
            jfunc.AddFunction("OpenVideoFile").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    var file = new OpenFileDialog();
                    file.Filter = "视频文件 |*.mp4";
                    file.ValidateNames = true;
                    file.CheckPathExists = true;
                    file.CheckFileExists = true;

                    // ShowDialog blocks this handler until the user closes the dialog; cancelling
                    // skips the block, so the callback is not called.
                    if (file.ShowDialog() == DialogResult.OK)
                    {
                        string fileName = file.FileName;

                        FileInfo info = new FileInfo(fileName);
                        #region 先判断文件大小是否大于10M
                        // 10485760 bytes is 10 × 1024 × 1024, which matches the toast; a file of
                        // exactly that size still passes.
                        if (info.Length > 10485760)
                        {
                            Index._index.JsToast(false, "视频不允许超过10MB");
                            return;
                        }
                        #endregion

                        #region 获取视频长度，大于10秒返回
                        string output = "";
                        string error = "";
                        // Runs ffmpeg from the ffmpeg folder under the current working directory
                        // with only an input file, so it prints the file's details, including the
                        // Duration line. ffmpeg normally writes this report to standard error,
                        // which is why the error text is used when the output is empty.
                        string commond = $"\"{Environment.CurrentDirectory}/ffmpeg/ffmpeg.exe\" -i \"{fileName}\"";
                        CmdUtils.ExecuteCommand(commond, ref output, ref error);
                        //视频时长                          
                        string result = output != "" ? output : error;
                        //提取视频时长
                        var i = result.IndexOf("Duration");
                        // Skipping ten characters passes "Duration: ", and the next eight are
                        // hh:mm:ss. For example, "Duration: 00:00:07.52" gives "00:00:07", which
                        // parses to 7 seconds. Fractions are cut off, so a 10.9-second clip counts
                        // as 10 and is accepted.
                        var timerStr = result.Substring(i + 10, 8);
                        var times = TimeSpan.Parse(timerStr);

                        // For example, "00:00:12" gives 12 seconds, which is over the limit, so
                        // the clip is rejected with a toast and no callback.
                        if (times.TotalSeconds > 10)
                        {
                            Index._index.JsToast(false, "视频时长大于10秒钟");
                            return;
                        }
                        #endregion

                        //转为base64发给嵌入网页                        
                        var fileBase64Str = FileHelper.GetFileBase64(fileName);
                        // The header is always video/mp4, and Send's video pattern removes it
                        // again before decoding.
                        V8CallBack.CallBack(v8Context, callback, "data:video/mp4;base64," + fileBase64Str);
                    }
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }
        /// <summary>
        /// Reads one details column for a file through the Shell32 folder view, using column 27
        /// when the OS major version is 6 or later and column 21 otherwise. Any COM or path
        /// exception returns an empty string instead of throwing.
        /// </summary>
        private string GetMediaTimes(string path)
        {
            try
            {
                Shell32.Shell sh = new Shell();
                Shell32.Folder dir = sh.NameSpace(Path.GetDirectoryName(path));
                Shell32.FolderItem item = dir.ParseName(Path.GetFileName(path));

                if (System.Environment.OSVersion.Version.Major >= 6)//windows vista/win7/win8 

                    return dir.GetDetailsOf(item, 27);
                //27=Length 
                else
                    return dir.GetDetailsOf(item, 21);
                //Windows xp 
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        private static string ToHtmlText(string text)
        {
            // Encoding runs before the replace, so user text such as "a<b" plus a newline plus "c"
            // becomes "a&lt;b<br/>c": angle brackets turn into entities while the inserted
            // line-break tags stay markup.
            return WebUtility.HtmlEncode(text).Replace("\n", "<br/>");
        }

        /// <summary>
        /// Lets the user pick a .JPG or .PNG file for an article post and returns it to the page as
        /// a data URL, after a size check.
        /// </summary>
        private void Open_ArticleImageDialog(JSObject jfunc)
        {
            jfunc.AddFunction("OpenArticleImageFile").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    var file = new OpenFileDialog();
                    file.Filter = "图片文件|*.JPG;*.PNG";
                    file.ValidateNames = true;
                    file.CheckPathExists = true;
                    file.CheckFileExists = true;

                    if (file.ShowDialog() == DialogResult.OK)
                    {
                        string fileName = file.FileName;

                        FileInfo info = new FileInfo(fileName);
                        #region 先判断文件大小是否大于1M
                        // 1048576 bytes is 1024 × 1024, which matches the 1 MB toast; a file of
                        // exactly that size still passes.
                        if (info.Length > 1048576)
                        {
                            Index._index.JsToast(false, "图片不允许超过1MB");
                            return;
                        }
                        #endregion

                        //转为base64发给嵌入网页                        
                        var fileBase64Str = FileHelper.GetFileBase64(fileName);
                        // Even a JPG is labelled image/png here; Send's pattern accepts any image
                        // subtype and strips the header, so the label does not change the uploaded
                        // bytes.
                        V8CallBack.CallBack(v8Context, callback, "data:image/png;base64," + fileBase64Str);
                    }
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }

        /// <summary>
        /// Fetches a list of posts for one account; argument 0 is the account id and argument 1 is
        /// an integer Id sent to the backend unchanged.
        /// </summary>
        private void Get_FriendCircle(JSObject jfunc)
        {
            jfunc.AddFunction("Get").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    string MyWxId = args.Arguments[0].StringValue;
                    int Id = args.Arguments[1].IntValue;

                    await Task.Factory.StartNew(() =>
                    {
                        var apiResult = ApiClient.Instance.Post($"{App.WebApiPath}friendcircle/get", new FriendPageRequestViewModel()
                        {
                            MyWxId = MyWxId,
                            Id = Id
                        });

                        // On success, Context holds the posts as JSON; it is deserialized so the
                        // text can be rewritten, then serialized again. On failure, the page
                        // receives the server's error text instead of JSON and must tell the two
                        // apart.
                        if (apiResult.ServerMsg.Success)
                        {
                            var resultList = JsonConvert.DeserializeObject<List<SnsContentResponseViewModel>>(apiResult.ServerMsg.Context.ConvertToString());
                            //解决文字换行的问题
                            foreach (var sns in resultList)
                            {
                                // The post text and every comment's text go through ToHtmlText, so
                                // newlines appear as line breaks when the page inserts them as
                                // HTML.
                                sns.Content = ToHtmlText(sns.Content);

                                foreach (var comment in sns.Commentlist)
                                {
                                    comment.CommentText = ToHtmlText(comment.CommentText);
                                }
                            }

                            V8CallBack.CallBack(v8Context, callback, JsonConvert.SerializeObject(resultList));
                        }
                        else
                        {
                            V8CallBack.CallBack(v8Context, callback, apiResult.ServerMsg.ErrContext.ConvertToString());
                        }
                    });
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }

        /// <summary>
        /// Fetches one account's posts filtered by lookup type, post type and a date range; all
        /// four filters arrive as strings so the page can leave any of them empty.
        /// </summary>
        private void Get_FriendCircleWithFilter(JSObject jfunc)
        {
            jfunc.AddFunction("GetWithFilter").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    string MyWxId = args.Arguments[0].StringValue;
                    string lookUpTypeStr = args.Arguments[1].StringValue;
                    string typeStr = args.Arguments[2].StringValue;
                    string requestBeginTimeStr = args.Arguments[3].StringValue;
                    string requestEndtimeStr = args.Arguments[4].StringValue;

                    // An empty lookup type or type leaves -1 in place, and an empty date leaves
                    // null; non-empty values are converted with BaseClass helpers.
                    int intLookUpType = -1;
                    if (!BaseClass.IsNull(lookUpTypeStr))
                    {
                        intLookUpType = BaseClass.ConvertToInt32(lookUpTypeStr);
                    }
                    int intType = -1;
                    if (!BaseClass.IsNull(typeStr))
                    {
                        intType = BaseClass.ConvertToInt32(typeStr);
                    }

                    DateTime? requestBeginTime = null;
                    if (!BaseClass.IsNull(requestBeginTimeStr))
                    {
                        // The start time is cut to midnight of its day, so the whole first day is
                        // included.
                        requestBeginTime = BaseClass.ConvertToDateTime(requestBeginTimeStr).Date;
                    }

                    DateTime? requestEndTime = null;
                    if (!BaseClass.IsNull(requestEndtimeStr))
                    {
                        requestEndTime = BaseClass.ConvertToDateTime(requestEndtimeStr).Date;
                        // The end moves to the last second of its day: an end of day D at 13:20
                        // becomes midnight of D, then one day later minus one second, so D at
                        // 23:59:59, and the whole end day is included.
                        requestEndTime = requestEndTime.Value.AddDays(1).AddSeconds(-1);
                    }

                    await Task.Factory.StartNew(() =>
                    {
                        var apiResult = ApiClient.Instance.Post($"{App.WebApiPath}friendcircle/get/filter", new FriendCircleFilterRequestViewModel()
                        {
                            MyWxId = MyWxId,
                            LookUpType = intLookUpType,
                            Type = intType,
                            BeginTime = requestBeginTime,
                            EndTime = requestEndTime,
                        });

                        if (apiResult.ServerMsg.Success)
                        {
                            // Same handling as Get: the posts are deserialized, their text and
                            // comment text are HTML-encoded, and they are serialized back to the
                            // page.
                            var resultList = JsonConvert.DeserializeObject<List<SnsContentResponseViewModel>>(apiResult.ServerMsg.Context.ConvertToString());
                            //解决文字换行的问题
                            foreach (var sns in resultList)
                            {
                                sns.Content = ToHtmlText(sns.Content);

                                foreach (var comment in sns.Commentlist)
                                {
                                    comment.CommentText = ToHtmlText(comment.CommentText);
                                }
                            }

                            V8CallBack.CallBack(v8Context, callback, JsonConvert.SerializeObject(resultList));
                        }
                        else
                        {
                            V8CallBack.CallBack(v8Context, callback, apiResult.ServerMsg.ErrContext.ConvertToString());
                        }
                    });
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }

        /// <summary>
        /// Deletes one post identified by the Imei and SnsID strings and reports only the success
        /// flag.
        /// </summary>
        private void Delete_FriendCircle(JSObject jfunc)
        {
            jfunc.AddFunction("Delete").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    string imei = args.Arguments[0].StringValue;
                    string snsID = args.Arguments[1].StringValue;

                    await Task.Factory.StartNew(() =>
                    {
                        var apiResult = ApiClient.Instance.Post($"{App.WebApiPath}friendcircle/del", new global::Model.Request.SnsChangeRequestViewModel()
                        {
                            Imei = imei,
                            SnsID = snsID
                        });
                        V8CallBack.CallBack(v8Context, callback, apiResult.ServerMsg.Success.ConvertToString());
                    });
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }

        /// <summary>
        /// Praises one post identified by Imei and SnsID; it has the same shape as Delete but posts
        /// to the single-praise endpoint.
        /// </summary>
        private void PraiseSingle_FriendCircle(JSObject jfunc)
        {
            jfunc.AddFunction("PraiseSingle").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    string imei = args.Arguments[0].StringValue;
                    string snsID = args.Arguments[1].StringValue;

                    await Task.Factory.StartNew(() =>
                    {
                        var apiResult = ApiClient.Instance.Post($"{App.WebApiPath}friendcircle/praise/single", new global::Model.Request.SnsChangeRequestViewModel()
                        {
                            Imei = imei,
                            SnsID = snsID
                        });
                        V8CallBack.CallBack(v8Context, callback, apiResult.ServerMsg.Success.ConvertToString());
                    });
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }

        /// <summary>
        /// Adds a comment whose text comes from argument 2 to the post identified by Imei and
        /// SnsID; only the success flag is returned.
        /// </summary>
        private void Comment_FriendCircle(JSObject jfunc)
        {
            jfunc.AddFunction("Comment").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    string imei = args.Arguments[0].StringValue;
                    string snsID = args.Arguments[1].StringValue;
                    string info = args.Arguments[2].StringValue;

                    await Task.Factory.StartNew(() =>
                    {
                        var apiResult = ApiClient.Instance.Post($"{App.WebApiPath}friendcircle/comment", new global::Model.Request.SnsChangeCommentRequestViewModel()
                        {
                            Imei = imei,
                            SnsID = snsID,
                            Info = info
                        });
                        V8CallBack.CallBack(v8Context, callback, apiResult.ServerMsg.Success.ConvertToString());
                    });
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }

        /// <summary>
        /// Sends a reply like Comment does, with argument 3 added as the FriendId of the person
        /// being answered.
        /// </summary>
        private void Reply_FriendCircle(JSObject jfunc)
        {
            jfunc.AddFunction("Reply").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    string imei = args.Arguments[0].StringValue;
                    string snsID = args.Arguments[1].StringValue;
                    string info = args.Arguments[2].StringValue;
                    string friendId = args.Arguments[3].StringValue;

                    await Task.Factory.StartNew(() =>
                    {
                        var apiResult = ApiClient.Instance.Post($"{App.WebApiPath}friendcircle/reply", new global::Model.Request.SnsChangeReplyRequestViewModel()
                        {
                            Imei = imei,
                            SnsID = snsID,
                            Info = info,
                            FriendId = friendId
                        });
                        V8CallBack.CallBack(v8Context, callback, apiResult.ServerMsg.Success.ConvertToString());
                    });
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }

        /// <summary>
        /// Fetches one page of comments and likes for an account; Page and Pagesize are passed
        /// through unchanged.
        /// </summary>
        private void Get_CommentAndLike(JSObject jfunc)
        {
            jfunc.AddFunction("GetCommentAndLike").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    string myWxId = args.Arguments[0].StringValue;
                    int page = args.Arguments[1].IntValue;
                    int pagesize = args.Arguments[2].IntValue;

                    await Task.Factory.StartNew(() =>
                    {
                        var apiResult = ApiClient.Instance.Post($"{App.WebApiPath}friendcircle/get/commentandlike", new global::Model.Request.PageSnsCommentAndLikeRequestViewModel()
                        {
                            MyWxId = myWxId,
                            Page = page,
                            Pagesize = pagesize
                        });

                        if (apiResult.ServerMsg.Success)
                        {
                            // The server data is read into a page wrapper so each item's Content
                            // and CommentText can be encoded. The whole wrapper is then
                            // serialized, so the paging fields reach the page along with the
                            // items.
                            var result = JsonConvert.DeserializeObject<PageResponseViewModel<SnsCommentAndLikeResponseViewModel>>(apiResult.ServerMsg.Context.ConvertToString());

                            //解决文字换行的问题
                            foreach (var item in result.Items)
                            {
                                item.Content = ToHtmlText(item.Content);
                                item.CommentText = ToHtmlText(item.CommentText);
                            }

                            V8CallBack.CallBack(v8Context, callback, JsonConvert.SerializeObject(result));
                        }
                        else
                        {
                            V8CallBack.CallBack(v8Context, callback, apiResult.ServerMsg.ErrContext.ConvertToString());
                        }
                    });
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }

        /// <summary>
        /// Fetches one post by account id and SnsID and returns it as a single JSON object rather
        /// than a list.
        /// </summary>
        private void Get_FriendCircleSingle(JSObject jfunc)
        {
            jfunc.AddFunction("GetSingle").Execute += async (sender, args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    string MyWxId = args.Arguments[0].StringValue;
                    string SnsID = args.Arguments[1].StringValue;

                    await Task.Factory.StartNew(() =>
                    {
                        var apiResult = ApiClient.Instance.Post($"{App.WebApiPath}friendcircle/get/single", new SnsContentSingleRequestViewModel()
                        {
                            MyWxId = MyWxId,
                            SnsID = SnsID
                        });

                        if (apiResult.ServerMsg.Success)
                        {
                            var result = JsonConvert.DeserializeObject<SnsContentResponseViewModel>(apiResult.ServerMsg.Context.ConvertToString());

                            // When the context deserializes to null, encoding is skipped and the
                            // page receives the JSON text null.
                            if (!BaseClass.IsNull(result))
                            {
                                result.Content = ToHtmlText(result.Content);

                                //解决文字换行的问题
                                if (result.Commentlist != null && result.Commentlist.Count() > 0)
                                {
                                    foreach (var comment in result.Commentlist)
                                    {
                                        comment.CommentText = ToHtmlText(comment.CommentText);
                                    }
                                }
                            }

                            V8CallBack.CallBack(v8Context, callback, JsonConvert.SerializeObject(result));
                        }
                        else
                        {
                            V8CallBack.CallBack(v8Context, callback, apiResult.ServerMsg.ErrContext.ConvertToString());
                        }
                    });
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e));
                }
            };
        }
    }
}
