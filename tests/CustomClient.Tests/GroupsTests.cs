/*
 * Drives group chats, group sending and moments through page calls made with JSON-literal
 * arguments, then checks the answers, the toasts and the rows in Server.Store. Uploaded media is
 * read back from Server.Store.Files by the last segment of its URL. Fixture helpers insert rooms
 * for account A and moments for either account. The file-picking tests start a page call, choose a
 * file in the dialog it opens, and then read the answer or the toast. The video tests generate
 * their clips with ffmpeg, so ffmpeg has to be available. Ids come from GUIDs, so rows from
 * earlier tests do not collide.
 */
using Backend;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace CustomClient.Tests
{
    /// <summary>
    /// Group chats (V8Chatroom), group sending (V8GroupMsg) and moments (V8FriendsCircle) from the
    /// main window's page calls against the backend stand-in.
    /// </summary>
    public class GroupsTests : IClassFixture<SessionClosing>
    {
        /// <summary>
        /// ImeiA belongs to wxid_me_a and ImeiB to wxid_me_b.
        /// </summary>
        private const string ImeiA = "860000000000001", ImeiB = "860000000000002";

        // A page call with the values as JSON literals; answers the callback's result.
        private static string Call(string fn, params object[] args) => Session.Index.CallBack(Text(fn, args));

        /// <summary>
        /// Every argument is serialized as JSON, so Text("F", new object[] { "a", 1, true }) gives
        /// F("a", 1, true). An argument that is already JSON text is quoted again, so the page
        /// receives it as a string.
        /// </summary>
        private static string Text(string fn, object[] args) => fn + "(" + string.Join(", ", args.Select(a => JsonConvert.SerializeObject(a))) + ")";

        // The toast a page call shows.
        private static string Toast(string fn, params object[] args) => Toast(() => Session.Index.Call(Text(fn, args)));

        /// <summary>
        /// The toast line looks like JsToast(false, "text");. Cutting the 8 characters of
        /// "JsToast(" and the trailing ");" leaves false, "text", which is parsed as an array whose
        /// element 1 is the message.
        /// </summary>
        private static string Toast(Action act)
        {
            var line = Session.Index.OutputOf(l => l.StartsWith("JsToast("), act);
            return JArray.Parse("[" + line.Substring(8, line.Length - 10) + "]")[1].ToString();
        }

        private static string Json(object o) => JsonConvert.SerializeObject(o);

        /// <summary>
        /// SingleOrDefault answers null when no row matches and fails on duplicates.
        /// </summary>
        private static JObject Row(string table, string field, string value) => Server.Store.Rows(table).SingleOrDefault(r => r.S(field) == value);

        /// <summary>
        /// The first 10 hex digits of a new GUID.
        /// </summary>
        private static string NewId() => Guid.NewGuid().ToString("N").Substring(0, 10);

        // A room of account A with the given members besides the account.
        private static string Room(params string[] members)
        {
            // The account itself is always the first member, and each member's nickname equals its
            // id.
            var id = NewId() + "@chatroom";
            Server.Store.Insert("chatrooms", new JObject
            {
                ["Imei"] = ImeiA, ["MyWxId"] = "wxid_me_a", ["ChatroomId"] = id, ["ChatroomNickname"] = "群" + id, ["Notice"] = "",
                ["ChatroomMembers"] = new JArray(new[] { "wxid_me_a" }.Concat(members).Select(m => new JObject { ["MemberId"] = m, ["NickName"] = m, ["ChatroomId"] = id }))
            });
            return id;
        }

        private static string[] Members(string room) => Row("chatrooms", "ChatroomId", room).Objs("ChatroomMembers").Select(m => m.S("MemberId")).ToArray();

        // A post of the account, created at the given time.
        private static JObject Post(string myWxId, int type, string content, DateTime created, int lookUpType = 0, params string[] comments)
        {
            // Insert returns the stored row, so callers can read SnsID and Id from it. The Imei is
            // chosen from the account, and every comment is by wxid_zhang.
            var id = Server.Store.NewId().ToString();
            return Server.Store.Insert("sns", new JObject
            {
                ["SnsID"] = id, ["Imei"] = myWxId == "wxid_me_a" ? ImeiA : ImeiB, ["MyWxId"] = myWxId, ["Type"] = type, ["Content"] = content, ["CreateTime"] = created.ToString("yyyy-MM-dd HH:mm:ss"),
                ["LookUpType"] = lookUpType, ["Images"] = new JArray(), ["Likelist"] = new JArray(),
                ["Commentlist"] = new JArray(comments.Select(c => new JObject { ["CommentId"] = NewId(), ["CommentWxId"] = "wxid_zhang", ["NickName"] = "张三", ["CommentText"] = c }))
            });
        }

        private static string DataUrl(string kind, byte[] bytes) => "data:" + kind + ";base64," + Convert.ToBase64String(bytes);

        /// <summary>
        /// The file key is the last segment of the URL.
        /// </summary>
        private static byte[] File(string url) => Server.Store.Files[url.Substring(url.LastIndexOf('/') + 1)];

        // ---- V8Chatroom

        [Fact]
        public void ChatroomReadsAnswerTheAccountsRoomsPagedAllAndInDetail()
        {
            var room = Room("wxid_zhang");
            var mine = Server.Store.Rows("chatrooms").Where(c => c.S("MyWxId") == "wxid_me_a").Select(c => c.S("ChatroomId")).ToList();
            // Page 1 with size 100 holds all of account A's rooms, in store order.
            var page = JObject.Parse(Call("V8Chatroom.GetChatroom", Json(new[] { "wxid_me_a" }), 1, 100));
            Assert.Equal(mine, page["Items"].Select(c => (string)c["ChatroomId"]));
            Assert.Equal(mine.Count, (int)page["TotalItems"]);
            Assert.Equal(mine, JArray.Parse(Call("V8Chatroom.GetChatroomAll", Json(new[] { "wxid_me_a" }))).Select(c => (string)c["ChatroomId"]));
            Assert.Equal(mine, JArray.Parse(Call("V8Chatroom.GetList", "wxid_me_a")).Select(c => (string)c["ChatroomId"]));
            var detail = JObject.Parse(Call("V8Chatroom.GetChatroomDetail", "wxid_me_a", room));
            Assert.Equal(new[] { "wxid_me_a", "wxid_zhang" }, detail["ChatroomMembers"].Select(m => (string)m["MemberId"]));
            // Account B does not own the room, so the detail call answers the not-found text.
            Assert.Equal("群聊不存在", Call("V8Chatroom.GetChatroomDetail", "wxid_me_b", room));
        }

        [Fact]
        public void CreateChatroomSendsTheMembersOnceAndExitChatroomLeavesIt()
        {
            var before = Server.Store.Rows("chatrooms").ToList();
            // The creator comes first, and the repeated wxid_zhang is sent only once.
            Assert.Equal("True", Call("V8Chatroom.CreateChatroom", ImeiA, "wxid_me_a", Json(new[] { "wxid_zhang", "wxid_li", "wxid_zhang" })));
            // Except picks out the one row object that was not there before.
            var room = Server.Store.Rows("chatrooms").Except(before).Single().S("ChatroomId");
            Assert.Equal(new[] { "wxid_me_a", "wxid_zhang", "wxid_li" }, Members(room));
            Assert.Equal("True", Call("V8Chatroom.ExitChatroom", ImeiA, room));
            Assert.Null(Row("chatrooms", "ChatroomId", room));
        }

        [Fact]
        public void AddMemberAndDeleteMemberChangeTheRoomsMembers()
        {
            var room = Room("wxid_zhang");
            // Added members are appended after the existing ones, and the deleted member is
            // removed from its position.
            Assert.Equal("True", Call("V8Chatroom.AddMember", ImeiA, room, Json(new[] { "wxid_li", "wxid_amy" })));
            Assert.Equal("True", Call("V8Chatroom.DeleteMember", ImeiA, "wxid_me_a", room, Json(new[] { "wxid_zhang" })));
            Assert.Equal(new[] { "wxid_me_a", "wxid_li", "wxid_amy" }, Members(room));
        }

        [Fact]
        public void ChatroomSettingsAreStoredOnTheRoom()
        {
            var room = Room();
            Assert.Equal("True", Call("V8Chatroom.UpdateNotice", ImeiA, "wxid_me_a", room, "明天开会"));
            Assert.Equal("True", Call("V8Chatroom.SetChatroomSaveCon", ImeiA, room, true));
            Assert.Equal("True", Call("V8Chatroom.SetChatroomName", ImeiA, "wxid_me_a", room, "新群名"));
            Assert.Equal("True", Call("V8Chatroom.SetChatroomNickName", ImeiA, room, "小王"));
            Assert.Equal("True", Call("V8Chatroom.SetIsShowMemberName", "wxid_me_a", room, false));
            var r = Row("chatrooms", "ChatroomId", room);
            // SetChatroomSaveCon is stored as IsAddAddressBook, SetChatroomName as
            // ChatroomNickname, and SetChatroomNickName as MemberNickName.
            Assert.Equal(new object[] { "明天开会", true, "新群名", "小王", false }, new object[] { r.S("Notice"), r.B("IsAddAddressBook"), r.S("ChatroomNickname"), r.S("MemberNickName"), r.B("IsShowMemberName") });
        }

        [Fact]
        public void ChatroomWritesThatFailToastTheServersTextAndAnswerFalse()
        {
            var room = Room("wxid_zhang");
            // Account B's device writing to account A's room gets the server's text as a toast.
            Assert.Equal("群聊不存在", Toast("V8Chatroom.UpdateNotice", ImeiB, "wxid_me_b", room, "x"));
            Assert.Equal("false", Call("V8Chatroom.SetChatroomName", ImeiA, "wxid_me_a", room, ""));
            Assert.Equal("False", Call("V8Chatroom.SetChatroomSaveCon", ImeiB, room, true));
            // The room keeps its seeded name after the failed rename.
            Assert.Equal("群" + room, Row("chatrooms", "ChatroomId", room).S("ChatroomNickname"));
        }

        // ---- V8GroupMsg

        private static readonly byte[] Png = Encoding.ASCII.GetBytes("png-bytes"), Mp4 = Encoding.ASCII.GetBytes("mp4-bytes");

        private static int SaveGroupMsg(string friend = "wxid_zhang")
        {
            var msgs = new[] { new { Type = 0, Context = "你好", Explain = "" } };
            // The answer is a JSON string holding the new id, so it is deserialized before
            // parsing. Type 1 with one text message and one chat.
            return int.Parse(JsonConvert.DeserializeObject<string>(Call("V8GroupMsg.SaveMsg", Json(msgs), 1, Json(new[] { new { MyWxId = "wxid_me_a", FriendWxId = friend } }))));
        }

        private static JObject GroupMsg(int id) => Row("groupmsgs", "Id", id.ToString());

        [Fact]
        public void SaveMsgUploadsInlineImagesAndVideosAndStoresTheGroupMessage()
        {
            var msgs = new[]
            {
                new { Type = 0, Context = "你好", Explain = "" }, new { Type = 1, Context = DataUrl("image/png", Png), Explain = "" },
                new { Type = 1, Context = "http://host/a.JPG", Explain = "" }, new { Type = 3, Context = DataUrl("video/mp4", Mp4), Explain = "v" }
            };
            var chats = new[] { new { MyWxId = "wxid_me_a", FriendWxId = "wxid_zhang" }, new { MyWxId = "wxid_me_b", FriendWxId = "wxid_zhao" } };
            var id = int.Parse(JsonConvert.DeserializeObject<string>(Call("V8GroupMsg.SaveMsg", Json(msgs), 2, Json(chats))));
            var saved = GroupMsg(id).Objs("QuickMsgs");
            Assert.Equal(2, GroupMsg(id).I("Type"));
            Assert.Equal(new[] { "wxid_zhang", "wxid_zhao" }, GroupMsg(id).Objs("ChatIds").Select(c => c.S("FriendWxId")));
            // Plain text and an http image URL are stored unchanged. The inline image and video
            // become uploaded file URLs, and the video's URL ends in .mp4.
            Assert.Equal(new[] { "你好", "http://host/a.JPG" }, new[] { saved[0].S("Context"), saved[2].S("Context") });
            Assert.Equal(Png, File(saved[1].S("Context")));
            Assert.EndsWith(".mp4", saved[3].S("Context"));
            Assert.Equal(Mp4, File(saved[3].S("Context")));
            // An empty chat list answers the JSON string 无群数据.
            Assert.Equal("\"无群数据\"", Call("V8GroupMsg.SaveMsg", Json(msgs), 1, ""));
            var count = Server.Store.Rows("groupmsgs").Count;
            var broken = new[] { new { Type = 3, Context = "data:video/mp4;base64,%%", Explain = "" } };
            // Base64 that cannot be decoded answers something other than an id and stores no group
            // message.
            Assert.False(int.TryParse(JsonConvert.DeserializeObject<string>(Call("V8GroupMsg.SaveMsg", Json(broken), 2, Json(chats))), out _));
            Assert.Equal(count, Server.Store.Rows("groupmsgs").Count);
        }

        [Fact]
        public void EditAgainSavesANewGroupMessageKeepingTheOldChats()
        {
            var old = SaveGroupMsg("wxid_li");
            var msgs = new[] { new { Type = 1, Context = DataUrl("image/jpeg", Png), Explain = "" } };
            // EditAgain saves under a new id, keeps the old message's chats, and uploads the new
            // inline image.
            var id = int.Parse(JsonConvert.DeserializeObject<string>(Call("V8GroupMsg.EditAgain", Json(msgs), true, "", old.ToString())));
            Assert.NotEqual(old, id);
            Assert.Equal("wxid_li", GroupMsg(id).Objs("ChatIds").Single().S("FriendWxId"));
            Assert.Equal(Png, File(GroupMsg(id).Objs("QuickMsgs").Single().S("Context")));
        }

        [Fact]
        public void SendMsgSendsToEveryChatAndTheProgressCallsAnswerIt()
        {
            var id = SaveGroupMsg("wxid_amy");
            // The finished count goes from 0 to 1 once the only chat has been sent.
            Assert.Equal("0", Call("V8GroupMsg.GetFinishNum", id.ToString()));
            Assert.Equal("True", Call("V8GroupMsg.SendMsg", id.ToString()));
            Assert.Contains(Server.Store.Rows("messages"), m => m.S("FriendWxId") == "wxid_amy" && m.S("Content") == "你好");
            Assert.Equal("1", Call("V8GroupMsg.GetFinishNum", id.ToString()));
            var friend = JArray.Parse(Call("V8GroupMsg.GetFriend", id.ToString())).Single();
            Assert.Equal(new[] { "wxid_amy", "Amy" }, new[] { (string)friend["FriendWxId"], (string)friend["FriendNickName"] });
            var device = JArray.Parse(Call("V8GroupMsg.GetDevice", id.ToString())).Single();
            // GetDevice answers, for each device, how many chats were sent, here 1 on ImeiA.
            Assert.Equal(new[] { ImeiA, "1" }, new[] { (string)device["Imei"], (string)device["Num"] });
            Assert.Equal("群发消息不存在", Call("V8GroupMsg.GetFriend", "0"));
        }

        [Fact]
        public void TheQueueIsPausedCancelledAndDeletedByIdOrStatus()
        {
            int a = SaveGroupMsg(), b = SaveGroupMsg(), c = SaveGroupMsg();
            Assert.Equal("True", Call("V8GroupMsg.PauseMsg", a.ToString()));
            Assert.Equal("True", Call("V8GroupMsg.CancelMsg", b.ToString()));
            // Pausing sets Status 4, and GetQueue takes a comma list of statuses.
            Assert.Equal(4, GroupMsg(a).I("Status"));
            Assert.Contains(a, JArray.Parse(Call("V8GroupMsg.GetQueue", "4")).Select(m => (int)m["Id"]));
            Assert.DoesNotContain(b, JArray.Parse(Call("V8GroupMsg.GetQueue", "0,4")).Select(m => (int)m["Id"]));
            Assert.Equal("群发消息已结束", Toast("V8GroupMsg.PauseMsg", b.ToString()));
            // The cancelled message b disappears when status 3 is deleted, while the paused a
            // stays. c is removed by id.
            Assert.Equal("True", Call("V8GroupMsg.AllDelMsg", "3"));
            Assert.Equal("True", Call("V8GroupMsg.DelMsg", c.ToString()));
            Assert.Null(GroupMsg(b));
            Assert.Null(GroupMsg(c));
            Assert.NotNull(GroupMsg(a));
        }

        [Fact]
        public void SetTimeStoresTheIntervalsThatGetTimeAnswers()
        {
            Assert.Equal("True", Call("V8GroupMsg.SetTime", 2, 7, 4, 9));
            var times = JObject.Parse(Call("V8GroupMsg.GetTime"));
            Assert.Equal(new[] { 2, 7, 4, 9 }, new[] { "MsgMinTime", "MsgMaxTime", "FriendMinTime", "FriendMaxTime" }.Select(n => (int)times[n]));
            // A minimum above its maximum (8 > 7) toasts instead of saving.
            Assert.Equal("最小时间不能大于最大时间", Toast("V8GroupMsg.SetTime", 8, 7, 4, 9));
        }

        [Fact]
        public void AddChatroomLinkStoresTheLinkForTheDevicesAccount()
        {
            var link = "https://weixin.example/g/" + NewId();
            // The device's Imei decides which account the link is stored for.
            Assert.Equal("True", Call("V8GroupMsg.AddChatroomLink", ImeiB, link));
            Assert.Equal("wxid_me_b", Row("chatroomlinks", "Link", link).S("MyWxId"));
            Assert.Equal("设备不存在", Toast("V8GroupMsg.AddChatroomLink", "1", link));
        }

        // ---- V8FriendsCircle

        private static readonly string[] NoImages = new string[0];

        /// <summary>
        /// Builds the 15 arguments of V8FriendsCircle.Send for account B's device. Only the type,
        /// content, media, article fields and remind list vary. The fixed 1 and "[3]" show up as
        /// LookUpType and LabelIdList.
        /// </summary>
        private static object[] Moment(int type, string content, string[] images, string video = "", string title = "", string image = "", string url = "", string remind = "[]") =>
            new object[] { Json(new[] { new { MyWxId = "wxid_me_b", DeviceIMEI = ImeiB } }), type, content, Json(images), video, title, image, url, 1, 5, true, 1, "[3]", "", remind };

        /// <summary>
        /// The send must answer "True" and add exactly one sns row, which is then returned.
        /// </summary>
        private static JObject Sent(Func<string> send)
        {
            var before = Server.Store.Rows("sns").ToList();
            Assert.Equal("True", send());
            return Server.Store.Rows("sns").Except(before).Single();
        }

        [Fact]
        public void ThumbUpStoresAPraiseTaskForTheAccounts()
        {
            var wxs = Json(new[] { new { MyWxId = "wxid_me_a", DeviceIMEI = ImeiA } });
            Assert.Equal("True", Call("V8FriendsCircle.ThumbUp", wxs, 7, 2, 9));
            var task = Server.Store.Rows("praisetasks").Last();
            Assert.Equal(new[] { "wxid_me_a", "7", "2", "9" }, new[] { task["MyWxIds"][0].ToString(), task.S("PraiseCount"), task.S("MinTime"), task.S("MaxTime") });
            // A praise count of 0 answers "False".
            Assert.Equal("False", Call("V8FriendsCircle.ThumbUp", wxs, 0, 2, 9));
        }

        [Fact]
        public void SendUploadsTheMediaOfEachKindStoresThePostAndLogsIt()
        {
            var post = Sent(() => Call("V8FriendsCircle.Send", Moment(2, "两张图", new[] { DataUrl("image/png", Png), DataUrl("image/jpeg", Mp4) }, remind: Json(new[] { "wxid_zhao", "wxid_x" }))));
            // Each inline image is uploaded, and Images holds their URLs in order.
            Assert.Equal(new[] { Png, Mp4 }, post.L("Images").Select(File));
            // The remind list is stored comma-joined.
            Assert.Equal(new[] { "2", "两张图", "wxid_zhao,wxid_x", "1", "3" }, new[] { post.S("Type"), post.S("Content"), post.S("Remind"), post.S("LookUpType"), post["LabelIdList"][0].ToString() });
            var log = Server.Store.Rows("logs").Last();
            Assert.Equal(new[] { "发布朋友圈", "对应微信号：wxid_me_b", "发布朋友圈，内容：两张图" }, new[] { log.S("Action"), log.S("ActionName"), log.S("ActionValue") });
            // Type 4 is an article: its image is uploaded, while its title and link are stored as
            // given.
            post = Sent(() => Call("V8FriendsCircle.Send", Moment(4, "文章", NoImages, "", "标题", DataUrl("image/png", Png), "http://a.example/1")));
            Assert.Equal(new[] { "标题", "http://a.example/1" }, new[] { post.S("ArticleTitle"), post.S("ArticleUrl") });
            Assert.Equal(Png, File(post.S("ArticleImage")));
            // Type 3 uploads the video.
            post = Sent(() => Call("V8FriendsCircle.Send", Moment(3, "", NoImages, DataUrl("video/mp4", Mp4))));
            Assert.Equal(Mp4, File(post.S("Video")));
        }

        [Fact]
        public async Task SendChecksTheFieldsOfEachKindAndToastsTheServersRefusal()
        {
            var count = Server.Store.Rows("sns").Count;
            var image = DataUrl("image/png", Png);
            // Each type checks its own fields before anything is sent, and no post is stored.
            Assert.Equal("图片不能为空", Toast("V8FriendsCircle.Send", Moment(2, "x", NoImages)));
            Assert.Equal("文章图片不能为空", Toast("V8FriendsCircle.Send", Moment(4, "x", NoImages, "", "标题", "", "http://a")));
            Assert.Equal("文章标题不能为空", Toast("V8FriendsCircle.Send", Moment(4, "x", NoImages, "", "", image, "http://a")));
            Assert.Equal("文章链接不能为空", Toast("V8FriendsCircle.Send", Moment(4, "x", NoImages, "", "标题", image, "")));
            Assert.Equal("视频不能为空", Toast("V8FriendsCircle.Send", Moment(3, "x", NoImages)));
            Task<string> answer = null;
            // The answer task is kept so that, after the toast, it can be awaited for "False".
            Assert.Equal("朋友圈内容不能为空", Toast(() => answer = Session.Index.Call(Text("V8FriendsCircle.Send", Moment(1, "", NoImages)))));
            Assert.Equal("False", await answer);
            Assert.Equal(count, Server.Store.Rows("sns").Count);
        }

        // Picks the file in the dialog the page call opens.
        private static void Pick(string call, string path)
        {
            // The call opens a file dialog and is not awaited. Client.Pick then chooses the path
            // in that dialog.
            Session.Index.Call(call);
            Client.Pick(path);
        }

        private static string PickToast(string call, string path) => Toast(() => Pick(call, path));

        private static string Picked(string call, string path)
        {
            var answer = Session.Index.Call(call);
            Client.Pick(path);
            // Waits up to Client.Timeout for the answer, and gives null if none comes.
            return answer.Wait(Client.Timeout) ? answer.Result : null;
        }

        private static string Mp4File(int seconds)
        {
            var path = Path.Combine(Path.GetTempPath(), "groups-" + seconds + "s.mp4");
            // Writes a red 32×32 MPEG-4 clip of the given length, overwriting any earlier file
            // with -y.
            Process.Start(new ProcessStartInfo("ffmpeg", $"-y -loglevel error -f lavfi -i color=c=red:s=32x32:d={seconds} -c:v mpeg4 \"{path}\"") { UseShellExecute = false }).WaitForExit();
            return path;
        }

        private static string Sized(string name, int bytes)
        {
            var path = Path.Combine(Path.GetTempPath(), name);
            // A zero-filled file of exactly the given size.
            System.IO.File.WriteAllBytes(path, new byte[bytes]);
            return path;
        }

        [Fact]
        public void OpenVideoFileAnswersAShortSmallVideoAsADataUrl()
        {
            var path = Mp4File(3);
            Assert.Equal("data:video/mp4;base64," + Convert.ToBase64String(System.IO.File.ReadAllBytes(path)), Picked("V8FriendsCircle.OpenVideoFile()", path));
            Assert.Equal("视频时长大于10秒钟", PickToast("V8FriendsCircle.OpenVideoFile()", Mp4File(11)));
            // 10485761 bytes is one byte over 10 × 1024 × 1024, the first size refused.
            Assert.Equal("视频不允许超过10MB", PickToast("V8FriendsCircle.OpenVideoFile()", Sized("groups-big.mp4", 10485761)));
        }

        [Fact]
        public void OpenArticleImageFileAnswersAnImageOfAtMost1MBAsADataUrl()
        {
            // 1048576 bytes, exactly 1024 × 1024, is accepted. One byte more is refused.
            Assert.Equal("data:image/png;base64," + Convert.ToBase64String(new byte[1048576]), Picked("V8FriendsCircle.OpenArticleImageFile()", Sized("groups-1mb.png", 1048576)));
            Assert.Equal("图片不允许超过1MB", PickToast("V8FriendsCircle.OpenArticleImageFile()", Sized("groups-big.png", 1048577)));
        }

        [Fact]
        public void MomentsAndCommentsComeBackHtmlEncodedWithLineBreaks()
        {
            var wx = "wxid_" + NewId();
            var old = Post(wx, 1, "old", DateTime.Now);
            var post = Post(wx, 1, "<b>New</b> & \"sale\"\nline 2", DateTime.Now, 0, "ok\nI <3 it");
            // <, >, & and quotes are HTML-encoded and newlines become <br/>, in posts and in
            // comments alike.
            const string content = "&lt;b&gt;New&lt;/b&gt; &amp; &quot;sale&quot;<br/>line 2", comment = "ok<br/>I &lt;3 it";
            var list = JArray.Parse(Call("V8FriendsCircle.Get", wx, 0));
            Assert.Equal(new[] { content, "old" }, list.Select(p => (string)p["Content"]));
            Assert.Equal(comment, (string)list[0]["Commentlist"][0]["CommentText"]);
            // Given a post's Id, Get answers only the posts older than it, here just the old one.
            Assert.Equal(old.S("SnsID"), (string)JArray.Parse(Call("V8FriendsCircle.Get", wx, post.I("Id"))).Single()["SnsID"]);
            var single = JObject.Parse(Call("V8FriendsCircle.GetSingle", wx, post.S("SnsID")));
            Assert.Equal(new[] { content, comment }, new[] { (string)single["Content"], (string)single["Commentlist"][0]["CommentText"] });
            // Another account cannot read this post.
            Assert.Equal("朋友圈不存在", Call("V8FriendsCircle.GetSingle", "wxid_me_a", post.S("SnsID")));
        }

        [Fact]
        public void GetWithFilterSendsEmptyFiltersAsAllAndDatesAsWholeDays()
        {
            var wx = "wxid_" + NewId();
            // The four posts straddle a three-day span: one a second before it starts, one at its
            // start, one 30 s before it ends, and one 10 s after.
            var day = new DateTime(2024, 5, 1);
            var before = Post(wx, 2, "a", day.AddSeconds(-1), 1);
            var first = Post(wx, 2, "b", day, 1);
            var last = Post(wx, 3, "c", day.AddDays(3).AddSeconds(-30), 2);
            var after = Post(wx, 2, "d", day.AddDays(3).AddSeconds(10), 2);
            Func<string, string, string, string, string[]> filter = (look, type, begin, end) =>
                JArray.Parse(Call("V8FriendsCircle.GetWithFilter", wx, look, type, begin, end)).Select(p => (string)p["SnsID"]).ToArray();
            Assert.Equal(new[] { after, last, first, before }.Select(p => p.S("SnsID")), filter("", "", "", ""));
            // The begin and end times widen to whole days, so the window covers the first post
            // through the one 30 s before the end. Type 2 in that window leaves only the first
            // post.
            Assert.Equal(new[] { first.S("SnsID") }, filter("", "2", "2024-05-01 15:00", "2024-05-03 08:00"));
            Assert.Equal(new[] { last.S("SnsID") }, filter("2", "", "2024-05-01 15:00", "2024-05-03 08:00"));
            // An empty end means no upper bound, so both LookUpType 2 posts on or after the begin
            // day are answered, newest first.
            Assert.Equal(new[] { after.S("SnsID"), last.S("SnsID") }, filter("2", "", "2024-05-02", ""));
        }

        [Fact]
        public void LikesCommentsAndRepliesAreStoredAndListedForThePostsAccountUntilItIsDeleted()
        {
            var post = Post("wxid_me_b", 1, "帖子", DateTime.Now);
            var sns = post.S("SnsID");
            Assert.Equal("True", Call("V8FriendsCircle.PraiseSingle", ImeiA, sns));
            Assert.Equal("True", Call("V8FriendsCircle.Comment", ImeiA, sns, "nice <1>"));
            Assert.Equal("True", Call("V8FriendsCircle.Reply", ImeiA, sns, "回复", "wxid_zhang"));
            // A second like from the same device answers "False".
            Assert.Equal("False", Call("V8FriendsCircle.PraiseSingle", ImeiA, sns));
            Assert.Equal("wxid_me_a", post.Objs("Likelist").Single().S("LikeWxId"));
            // A reply to wxid_zhang stores that member's nickname 张三 as the one replied to.
            Assert.Equal("张三", post.Objs("Commentlist")[1].S("BeReviewedNickName"));
            var page = JObject.Parse(Call("V8FriendsCircle.GetCommentAndLike", "wxid_me_b", 1, 100));
            var mine = page["Items"].Where(i => (string)i["SnsID"] == sns).ToList();
            // One like and two comments, with the comment text HTML-encoded.
            Assert.Equal(new[] { false, true, true }, mine.Select(i => (bool)i["IsComment"]).OrderBy(c => c));
            Assert.Contains(mine, i => (string)i["CommentText"] == "nice &lt;1&gt;");
            Assert.Equal("True", Call("V8FriendsCircle.Delete", ImeiB, sns));
            Assert.Null(Row("sns", "SnsID", sns));
            // The owner's device deletes the post, and deleting it again answers "False".
            Assert.Equal("False", Call("V8FriendsCircle.Delete", ImeiB, sns));
        }
    }
}
