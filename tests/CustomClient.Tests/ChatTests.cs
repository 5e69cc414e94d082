using _SCREEN_CAPTURE;
using Backend;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CustomClient.Tests
{
    /// <summary>
    /// Chat: sending, history, recording, quick messages, ban words, work-order messages and voice
    /// playback, through the page calls of the real main window against the backend stand-in.
    /// </summary>
    public class ChatTests : IClassFixture<SessionClosing>
    {
        /// <summary>
        /// Every sent row is compared against these as its account and device ids.
        /// </summary>
        private const string Me = "wxid_me_a", Imei = "860000000000001";
        /// <summary>
        /// Taken from Session rather than created, so every test acts on the window the session
        /// already started.
        /// </summary>
        private readonly Index index = Session.Index;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own friend id: "wxid_t"
        /// plus the first eight hex digits of a new Guid. Sent and the ban-word hit query filter by
        /// it, so rows written by other tests in the shared store are not counted.
        /// </summary>
        private readonly string friend = "wxid_t" + Guid.NewGuid().ToString("N").Substring(0, 8);

        // A page call with JSON literal arguments.
        private static string Js(string function, params object[] args) => function + "(" + string.Join(", ", args.Select(a => JsonConvert.SerializeObject(a))) + ")";

        /// <summary>
        /// Used where a page function takes a JSON string. Js then serializes that string again, so
        /// the page receives a quoted literal that holds JSON.
        /// </summary>
        private static string Json(object value) => JsonConvert.SerializeObject(value);

        // The next output line starting with the prefix, after making the call.
        private string Output(string prefix, string call) => index.OutputOf(l => l.StartsWith(prefix), () => index.Call(call));

        /// <summary>
        /// Removes the "getmessage(" prefix and the last two characters, so a line shaped
        /// getmessage({...}); leaves only the JSON object.
        /// </summary>
        private static JObject Echoed(string line) => JObject.Parse(line.Substring("getmessage(".Length, line.Length - "getmessage(".Length - 2));

        private static T Locked<T>(Func<T> read)
        {
            // Every store access in these tests takes Store.Sync. A query therefore does not run
            // while another holder of that lock is changing rows.
            lock (Server.Store.Sync) return read();
        }

        // The messages the socket stand-in stored for the test's friend, once there are n of them.
        private List<JObject> Sent(int n) => Client.Wait(() => Locked(() =>
        {
            // Returns null until at least n rows exist, which keeps Client.Wait polling; Wait
            // stops on the first non-null value or throws TimeoutException. The list may hold more
            // than n rows.
            var list = Server.Store.Rows("messages").Where(m => m.Is("FriendWxId", friend)).ToList();
            return list.Count >= n ? list : null;
        }));

        private static byte[] Stored(string url) => Locked(() => Server.Store.Files[url.Substring(url.LastIndexOf('/') + 1)]);

        // A small file made by ffmpeg from a generated source.
        private static string Media(string name, string source)
        {
            // The random prefix keeps files from separate calls apart in the shared temp folder.
            // The kept extension is what ffmpeg uses to choose the output format.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N").Substring(0, 8) + name);
            // -y lets ffmpeg write without asking. WaitForExit makes sure the file is finished
            // before the caller reads it.
            Process.Start(new ProcessStartInfo("ffmpeg", $"-y -loglevel error {source} \"{path}\"") { UseShellExecute = false }).WaitForExit();
            return path;
        }

        private static string Url(string key) => "http://127.0.0.1:5080/files/" + key;

        // Makes the call, picks the path in its file dialog and answers the toast it shows.
        private string PickedToast(string call, string path) => index.OutputOf(l => l.StartsWith("JsToast("), () =>
        {
            // The call is made inside the action, so the output handler is attached before the
            // toast can arrive. The call's own result is never awaited.
            index.Call(call);
            Client.Pick(path);
        });

        /// <summary>
        /// A single 8x6 red frame, small enough to stay well inside every size limit.
        /// </summary>
        private static string Png() => Media(".png", "-f lavfi -i color=red:s=8x6 -frames:v 1");

        private static string Sized(string name, long length)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N").Substring(0, 8) + name);
            // SetLength gives an exact size without writing content. For example, 4 * 1024 * 1024
            // + 1 is one byte past 4 MB.
            using (var f = File.Create(path)) f.SetLength(length);
            return path;
        }

        // Makes the call, picks the path in its file dialog and answers the callback's result.
        private string Picked(string call, string path)
        {
            // The call's task stays pending while its file dialog is open, so Pick must answer the
            // dialog before the result can arrive. A timeout yields null rather than an exception.
            var result = index.Call(call);
            Client.Pick(path);
            return result.Wait(Client.Timeout) ? result.Result : null;
        }

        [Fact]
        public void SendMsgTextSendsATextAndAGroupTextWithItsMembers()
        {
            // The echoed copy is HTML-escaped and its newline becomes <br/>, while the stored row
            // (checked below) keeps the raw text.
            var echo = Echoed(Output("getmessage(", Js("V8Message.SendMsgText", Me, friend, "a<b\nc", Imei, "")));
            Assert.Equal("a&lt;b<br/>c", echo.S("Content"));
            // A non-empty member list turns the text into a group text: Type "4", with the members
            // joined by commas.
            Assert.Equal("true", index.CallBack(Js("V8Message.SendMsgText", Me, friend, "@张三 hi", Imei, Json(new[] { "wxid_zhang", "wxid_amy" }))));
            var sent = Sent(2);
            Assert.Equal(new[] { "a<b\nc", "@张三 hi" }, sent.Select(m => m.S("Content")));
            Assert.Equal(new[] { "0", "4" }, sent.Select(m => m.S("Type")));
            Assert.Equal(new[] { "", "wxid_zhang,wxid_amy" }, sent.Select(m => m.S("ChatroomMemberWxId")));
            // Both rows carry the same account, device, user name and Pos, whether or not they are
            // group texts.
            Assert.All(sent, m => Assert.Equal(new[] { Me, Imei, "operator", "1" }, new[] { m.S("MyWxId"), m.S("DeviceIMEI"), m.S("UserName"), m.S("Pos") }));
        }

        [Fact]
        public void SendQuickMsgSendsEachChildInItsOwnKind()
        {
            // Children are sent in the order given, each with its own Type: 0 for text and 1 for
            // an image URL.
            var childs = new[] { new { Type = 0, Context = "您好" }, new { Type = 1, Context = "http://127.0.0.1:5080/files/a.png" } };
            index.Call(Js("V8Message.SendQuickMsg", Me, friend, Imei, Json(childs)));
            var sent = Sent(2);
            Assert.Equal(childs.Select(c => c.Context), sent.Select(m => m.S("Content")));
            Assert.Equal(new[] { "0", "1" }, sent.Select(m => m.S("Type")));
        }

        [Fact]
        public void SendMsgTextFileUploadsTheImagePartsAndSendsTheTextParts()
        {
            // The real PNG bytes are kept so the upload can be compared byte for byte.
            var png = File.ReadAllBytes(Png());
            var parts = new[] { new { Type = 1, Content = Convert.ToBase64String(png) }, new { Type = 0, Content = "看图" } };
            Assert.Equal("true", index.CallBack(Js("V8Message.SendMsgTextFile", Me, friend, Json(parts), Imei, "")));
            var sent = Sent(2);
            Assert.Equal(new[] { "1", "0" }, sent.Select(m => m.S("Type")));
            // The image part is uploaded and its file URL is sent as Content; the text part
            // follows in the same order as the input.
            Assert.Equal(png, Stored(sent[0].S("Content")));
            Assert.Equal("看图", sent[1].S("Content"));
        }

        [Fact]
        public void SendMsgImageTextUploadsTheImage()
        {
            var png = File.ReadAllBytes(Png());
            var echo = Echoed(Output("getmessage(", Js("V8Message.SendMsgImageText", Me, friend, Convert.ToBase64String(png), Imei)));
            var sent = Sent(1).Single();
            Assert.Equal("1", sent.S("Type"));
            // The echoed copy and the stored row hold the same uploaded URL.
            Assert.Equal(echo.S("Content"), sent.S("Content"));
            Assert.Equal(png, Stored(sent.S("Content")));
        }

        [Fact]
        public void SendMsgLinkUploadsItsImageAndSendsTheLinkAndRefusesABareImagePrefix()
        {
            var png = File.ReadAllBytes(Png());
            Assert.Equal("true", index.CallBack(Js("V8Message.SendMsgLink", Me, friend, Imei, "data:image/png;base64," + Convert.ToBase64String(png), "标题", "描述", "http://example.test/a")));
            var sent = Sent(1).Single();
            // A link message stores Type "6" and a fixed Content; the title, description and URL
            // go into their own fields.
            Assert.Equal(new[] { "6", "链接", "标题", "描述", "http://example.test/a" }, new[] { sent.S("Type"), sent.S("Content"), sent.S("LinkTitle"), sent.S("LinkDescription"), sent.S("LinkUrl") });
            Assert.Equal(png, Stored(sent.S("LinkImg")));
            // A data URI with nothing after its base64 prefix is refused, and the toast text comes
            // back as the answer.
            Assert.Equal("图片格式不正确", index.CallBack(Js("V8Message.SendMsgLink", Me, friend, Imei, "data:image/png;base64,", "t", "d", "u")));
        }

        [Fact]
        public void SendMsgFileSendsAnImageAVoiceAsAmrAVideoAndAnyOtherFile()
        {
            var png = Png();
            var mp3 = Media(".mp3", "-f lavfi -i sine=duration=3");
            var mp4 = Media(".mp4", "-f lavfi -i testsrc=duration=1:size=64x48:rate=5 -pix_fmt yuv420p");
            // Put beside the PNG under a non-ASCII name, so the test can check that FileName keeps
            // that name while the Content URL keeps only the extension.
            var doc = Path.Combine(Path.GetDirectoryName(png), "报价单.docx");
            File.WriteAllText(doc, "doc");
            foreach (var path in new[] { png, mp3, mp4, doc })
            {
                // The same call is made for every file; the message kind is decided by the picked
                // file.
                Assert.Equal("true", Picked(Js("V8Message.SendMsgFile", Me, friend, Imei), path));
            }
            var sent = Sent(4);
            Assert.Equal(new[] { "1", "2", "3", "5" }, sent.Select(m => m.S("Type")));
            Assert.Equal(File.ReadAllBytes(png), Stored(sent[0].S("Content")));
            // The first six bytes "#!AMR\n" are the AMR file header, so the MP3 was converted to
            // AMR before upload.
            Assert.Equal("#!AMR\n", System.Text.Encoding.ASCII.GetString(Stored(sent[1].S("Content")), 0, 6));
            Assert.Equal(File.ReadAllBytes(mp4), Stored(sent[2].S("Content")));
            Assert.Equal("doc", System.Text.Encoding.UTF8.GetString(Stored(sent[3].S("Content"))));
            Assert.EndsWith(".docx", sent[3].S("Content"));
            Assert.Equal("报价单.docx", sent[3].S("FileName"));
        }

        [Fact]
        public void PastTextAndPasteGoThroughTheClipboard()
        {
            index.Call(Js("V8Message.PastText", "复制的 text"));
            // The answer is compared as an exact JSON string, so the property order Content then
            // Type matters.
            Assert.Equal(Json(new { Content = "复制的 text", Type = 0 }), index.CallBack("V8Message.Paste()"));
        }

        [Fact]
        public void ScreenShotOpensTheCaptureWhichTellsThePageAndTheHideChoiceIsKept()
        {
            Assert.Equal("true", index.CallBack("V8Message.ShotHide(true)"));
            Assert.Equal("true", index.CallBack("V8Message.GetShotHide()"));
            Assert.Equal("true", index.CallBack("V8Message.ScreenShot()"));
            var capture = Client.Shown(() => Application.OpenForms.OfType<FrmCapture>().FirstOrDefault());
            // BeginInvoke runs the capture on the form's own thread without blocking this thread,
            // which must stay free to wait for captureSuccess(); in the output.
            index.OutputOf(l => l == "captureSuccess();", () => capture.BeginInvoke((Action)capture.CaptureScreen));
            // Setting the choice back checks the other value and leaves it off when the test ends.
            Assert.Equal("true", index.CallBack("V8Message.ShotHide(false)"));
            Assert.Equal("false", index.CallBack("V8Message.GetShotHide()"));
        }

        [Fact]
        public void RecordingKeepsTwoSecondsBetweenRecordingsAndStopsOnRequest()
        {
            Assert.Equal("true", index.CallBack("V8Message.EndRecord()"));
            // StartRecord right after EndRecord falls inside the two-second gap, so the call is
            // refused with a toast.
            Assert.Equal("JsToast(false, \"录音间隔时间需大于2秒\");", Output("JsToast(", Js("V8Message.StartRecord", Me, friend, Imei)));
            // The StopRecord answer is asserted inside the action, so the window's StopRec()
            // output line is awaited only after that answer.
            Assert.Equal("StopRec()", index.OutputOf(l => l == "StopRec()", () => Assert.Equal("中断成功", index.CallBack("V8Message.StopRecord()"))));
        }

        [Fact]
        public void PageShowMoreAnswersTheStoredHistoryPageByPage()
        {
            index.CallBack(Js("V8Message.SendMsgText", Me, friend, "first", Imei, ""));
            index.CallBack(Js("V8Message.SendMsgText", Me, friend, "<second>", Imei, ""));
            Sent(2);
            // Inserted straight into the store with Pos 2, so the page has to mix rows it sent
            // with rows it only reads.
            Locked(() => Server.Store.Insert("messages", new JObject { ["MyWxId"] = Me, ["FriendWxId"] = friend, ["Type"] = 4, ["Pos"] = 2, ["Content"] = "<b>@amy</b>" }));
            // With 0 as the starting id the page answers all three rows, newest first, under
            // Context rather than Content, with the HTML escaped.
            var page = JArray.Parse(index.CallBack(Js("V8Message.PageShowMore", 0, Me, friend))).Cast<JObject>().ToList();
            Assert.Equal(new[] { "&lt;b&gt;@amy&lt;/b&gt;", "&lt;second&gt;", "first" }, page.Select(m => m.S("Context")));
            Assert.Equal(new[] { "2", "1", "1" }, page.Select(m => m.S("Pos")));
            // Passing the id of the second row answers only the rows older than it, which here is
            // just "first".
            var older = JArray.Parse(index.CallBack(Js("V8Message.PageShowMore", page[1].I("Id"), Me, friend)));
            Assert.Equal("first", ((JObject)older.Single()).S("Context"));
        }

        [Fact]
        public void ChangeNoReadMarksTheChatReadAndNeedsBothIds()
        {
            var unread = Locked(() => Server.Store.Insert("messages", new JObject { ["MyWxId"] = Me, ["FriendWxId"] = "wxid_zhang", ["Content"] = "在吗", ["IsRead"] = false }));
            Assert.Equal("true", index.CallBack(Js("V8Message.ChangeNoRead", Me, "wxid_zhang")));
            Assert.True(Locked(() => unread.B("IsRead")));
            // An empty account id answers false.
            Assert.Equal("false", index.CallBack(Js("V8Message.ChangeNoRead", "", "wxid_zhang")));
        }

        [Fact]
        public void QuickMsgGroupsAreSavedListedAndDeleted()
        {
            // The answer is "True" with a capital letter, unlike the lowercase answers of the
            // V8Message calls.
            Assert.Equal("True", index.CallBack(Js("V8QuickMsg.SaveGroup", 0, "售后")));
            // The newest row is the group just saved.
            var group = Locked(() => Server.Store.Rows("quickmsggroups").Last());
            Assert.Contains(JArray.Parse(index.CallBack("V8QuickMsg.GetAllGroups()")), g => (string)g["QuickMsgGroupName"] == "售后");
            // The new group shows in the full list but not in the public list.
            Assert.DoesNotContain(JArray.Parse(index.CallBack("V8QuickMsg.GetAllPublicGroups()")), g => (string)g["QuickMsgGroupName"] == "售后");
            Assert.Equal("True", index.CallBack(Js("V8QuickMsg.DelGroup", group.I("Id"))));
            Assert.DoesNotContain(Locked(() => Server.Store.Rows("quickmsggroups").ToList()), g => g.I("Id") == group.I("Id"));
        }

        [Fact]
        public void QuickMsgSaveMsgUploadsItsImageAndVideoAndDelMsgRemovesIt()
        {
            var png = File.ReadAllBytes(Png());
            var group = Locked(() => Server.Store.Insert("quickmsggroups", new JObject { ["QuickMsgGroupName"] = "g", ["IsPublic"] = false }));
            // Both data URIs are uploaded and replaced by file URLs; "AAEC" is the base64 form of
            // the bytes 0, 1, 2 asserted below.
            var childs = new[] { new { Type = 0, Context = "文字" }, new { Type = 1, Context = "data:image/png;base64," + Convert.ToBase64String(png) }, new { Type = 3, Context = "data:video/mp4;base64,AAEC" } };
            Assert.Equal("True", index.CallBack(Js("V8QuickMsg.SaveMsg", 0, "图文", group.I("Id"), Json(childs))));
            var saved = Locked(() => Server.Store.Rows("quickmsgs").Last());
            var stored = saved["QuickMsgChilds"].Select(c => (string)c["Context"]).ToList();
            Assert.Equal("文字", stored[0]);
            Assert.Equal(png, Stored(stored[1]));
            Assert.Equal(new byte[] { 0, 1, 2 }, Stored(stored[2]));
            // Base64 that cannot be decoded makes the whole save answer False.
            Assert.Equal("False", index.CallBack(Js("V8QuickMsg.SaveMsg", 0, "坏图", group.I("Id"), Json(new[] { new { Type = 1, Context = "data:image/png;base64,%%" } }))));
            Assert.Equal("True", index.CallBack(Js("V8QuickMsg.DelMsg", saved.I("Id"))));
            Assert.DoesNotContain(Locked(() => Server.Store.Rows("quickmsgs").ToList()), m => m.I("Id") == saved.I("Id"));
        }

        [Fact]
        public void QuickMsgOpenFileAnswersThePickedFileAsADataUri()
        {
            var png = Png();
            Assert.Equal("data:image/png;base64," + Convert.ToBase64String(File.ReadAllBytes(png)), Picked(Js("V8QuickMsg.OpenFile", 1), png));
        }

        [Fact]
        public void GetBanWordListsTheStoredWords()
        {
            Locked(() => Server.Store.Insert("banwords", new JObject { ["Context"] = "私下交易" }));
            Assert.Contains("私下交易", JArray.Parse(index.CallBack("V8BanWord.GetBanWord()")).Select(w => (string)w["Context"]));
        }

        [Fact]
        public void ZOrderMessagesAreListedCountedAndRead()
        {
            var msg = Locked(() => Server.Store.Insert("zordermessages", new JObject { ["Title"] = "t", ["Context"] = "a\nb", ["PublicTime"] = DateTime.Now, ["IsRead"] = false }));
            // The unread count is read from the store, because rows from other tests may also be
            // unread.
            var unread = Locked(() => Server.Store.Rows("zordermessages").Count(m => !m.B("IsRead")));
            // The newline in Context comes back as <br/>.
            Assert.Contains(JArray.Parse(index.CallBack("V8ZOrderMessage.GetMsg()")), m => (int)m["Id"] == msg.I("Id") && (string)m["Context"] == "a<br/>b");
            Assert.Equal(unread.ToString(), index.CallBack("V8ZOrderMessage.CheckNoRead()"));
            index.CallBack(Js("V8ZOrderMessage.ReadMsg", msg.I("Id")));
            Assert.True(Locked(() => msg.B("IsRead")));
            Assert.Equal((unread - 1).ToString(), index.CallBack("V8ZOrderMessage.CheckNoRead()"));
        }

        [Fact]
        public void GetAutioPlaysAnAmrMessageAsMp3AndStoresTheMp3AsItsContent()
        {
            var key = Guid.NewGuid().ToString("N") + ".amr";
            var url = Url(key);
            var msg = Locked(() =>
            {
                Server.Store.Files[key] = File.ReadAllBytes(Media(".amr", "-f lavfi -i sine=duration=2 -ar 8000 -ac 1"));
                return Server.Store.Insert("messages", new JObject { ["MyWxId"] = Me, ["FriendWxId"] = friend, ["Content"] = url, ["Type"] = 2 });
            });
            // The two-second AMR answers AudioSize 2 and an MP3 data URI.
            var audio = JObject.Parse(index.CallBack(Js("V8Utils.GetAutio", url, msg.I("Id"))));
            Assert.Equal(2, audio.I("AudioSize"));
            Assert.StartsWith("data:audio/mp3;base64,", audio.S("Context"));
            // The message's Content is switched to the MP3 URL after the answer, so the test waits
            // for it.
            var mp3 = Client.Wait(() => Locked(() => msg.S("Content").EndsWith(".mp3") ? msg.S("Content") : null));
            Assert.Equal(url.Replace(".amr", ".mp3"), mp3);
            // Substring(22) skips "data:audio/mp3;base64,", which is 22 characters, leaving the
            // base64 that must match the stored MP3.
            Assert.Equal(audio.S("Context").Substring(22), Convert.ToBase64String(Stored(mp3)));
        }

        [Fact]
        public void ABanWordInAnyCaseStopsTheTextIsToastedAndReportedWhileTheOtherTextsGo()
        {
            // The banned word is matched regardless of case: "REFUND-SCAM" in the text hits the
            // lowercase word reported below.
            Assert.Equal("JsToast(false, \"您的消息涉及到违禁词，已被系统拦截。\");", Output("JsToast(", Js("V8Message.SendMsgText", Me, friend, "a REFUND-SCAM offer", Imei, "")));
            var quick = new[] { new { Type = 0, Context = "违禁品" }, new { Type = 0, Context = "ok" } };
            Assert.Equal("true", index.CallBack(Js("V8Message.SendQuickMsg", Me, friend, Imei, Json(quick))));
            var parts = new[] { new { Type = 0, Content = "a" }, new { Type = 0, Content = "有违禁词" }, new { Type = 0, Content = "b" } };
            Assert.Equal("true", index.CallBack(Js("V8Message.SendMsgTextFile", Me, friend, Json(parts), Imei, "")));
            index.CallBack(Js("V8Message.SendMsgText", Me, friend, "end", Imei, ""));
            // Only ok, a and end reach the store. The final text is sent last, so once three rows
            // exist the earlier calls have already stored what they were going to store.
            Assert.Equal(new[] { "ok", "a", "end" }, Sent(3).Select(m => m.S("Content")));
            var hits = Locked(() => Server.Store.Rows("banwordhits").Where(h => h.Is("FriendWxId", friend)).ToList());
            // Hits are sorted with an ordinal comparison before comparing, so the order they were
            // reported in does not matter.
            var reported = hits.Select(h => $"{h.S("Context")}:{h.S("BanWordId")}:{h.S("BanWordContext")}").OrderBy(h => h, StringComparer.Ordinal);
            Assert.Equal(new[] { "a REFUND-SCAM offer:52:refund-scam", "有违禁词:51:违禁", "违禁品:51:违禁" }.OrderBy(h => h, StringComparer.Ordinal), reported);
            Assert.All(hits, h => Assert.Equal(new[] { Me, "operator" }, new[] { h.S("MyWxId"), h.S("UserName") }));
        }

        [Fact]
        public void FilesPastTheirLimitsAreRefusedWithAToastAndACancelledPickAnswersFalse()
        {
            // Each refused file is one byte past its limit; the MP3 is one second past its limit.
            var png = Sized(".png", 4 * 1024 * 1024 + 1);
            var mp4 = Sized(".mp4", 10 * 1024 * 1024 + 1);
            var refused = new[] { png, mp4, Media(".mp3", "-f lavfi -i sine=duration=61"), Sized(".zip", 20 * 1024 * 1024 + 1) };
            var toasts = new[] { "图片不允许超过4MB", "视频不允许超过10MB", "只允许发送60秒以内语音", "文件不允许超过20MB" };
            for (int i = 0; i < refused.Length; i++)
            {
                Assert.Equal($"JsToast(false, \"{toasts[i]}\");", PickedToast(Js("V8Message.SendMsgFile", Me, friend, Imei), refused[i]));
            }
            // A null path cancels the dialog, and the call answers false.
            Assert.Equal("false", Picked(Js("V8Message.SendMsgFile", Me, friend, Imei), null));
            // OpenFile with 1 and 3 applies the same image and video limits as SendMsgFile.
            Assert.Equal("JsToast(false, \"图片不允许超过4MB\");", PickedToast(Js("V8QuickMsg.OpenFile", 1), png));
            Assert.Equal("JsToast(false, \"视频不允许超过10MB\");", PickedToast(Js("V8QuickMsg.OpenFile", 3), mp4));
            // A plain text still goes through after the refusals, which shows that sending still
            // works.
            index.CallBack(Js("V8Message.SendMsgText", Me, friend, "end", Imei, ""));
            Assert.Equal("end", Sent(1).Single().S("Content"));
        }

        [Fact]
        public void AudioHandleServesTheCachedCopyAndAnswersNothingForAFileItCannotGet()
        {
            var amr = Guid.NewGuid().ToString("N") + ".amr";
            var mp3 = Guid.NewGuid().ToString("N") + ".mp3";
            var msg = Locked(() =>
            {
                Server.Store.Files[amr] = File.ReadAllBytes(Media(".amr", "-f lavfi -i sine=duration=1 -ar 8000 -ac 1"));
                Server.Store.Files[mp3] = File.ReadAllBytes(Media(".mp3", "-f lavfi -i sine=duration=3"));
                return Server.Store.Insert("messages", new JObject { ["MyWxId"] = Me, ["FriendWxId"] = friend, ["Content"] = Url(amr), ["Type"] = 2 });
            });
            // With 0 as the message id, the AMR is converted and the MP3 is uploaded beside it,
            // but no message row is changed, as checked below.
            var first = index.CallBack(Js("V8Utils.GetAutio", Url(amr), 0));
            Assert.Equal(1, JObject.Parse(first).I("AudioSize"));
            // The test waits until the cached AMR copy is gone.
            Client.Wait(() => !File.Exists(AppData.App.CacheFile + amr));
            Assert.True(Locked(() => Server.Store.Files.ContainsKey(amr.Replace(".amr", ".mp3"))));
            Assert.Equal(Url(amr), Locked(() => msg.S("Content")));
            var played = index.CallBack(Js("V8Utils.GetAutio", Url(mp3), 0));
            Assert.Equal(Json(new { Context = "data:audio/mp3;base64," + Convert.ToBase64String(Stored(mp3)), AudioSize = 3 }), played);
            // With both files removed from the store, the repeated calls below can only answer
            // from the client's own copy.
            Locked(() => Server.Store.Files.Remove(amr) && Server.Store.Files.Remove(mp3));
            Assert.Equal(first, index.CallBack(Js("V8Utils.GetAutio", Url(amr), msg.I("Id"))));
            Assert.Equal(played, index.CallBack(Js("V8Utils.GetAutio", Url(mp3), 0)));
            // A file neither the store nor the cache holds answers an empty Context and an
            // AudioSize of 0, for both AMR and MP3.
            Assert.Equal(Json(new { Context = "", AudioSize = 0 }), index.CallBack(Js("V8Utils.GetAutio", Url("missing.amr"), 0)));
            Assert.Equal(Json(new { Context = "", AudioSize = 0 }), index.CallBack(Js("V8Utils.GetAutio", Url("missing.mp3"), 0)));
        }
    }
}
