/*
 * Stand-in for the backend servers: chat rooms, group sending and friend-circle posts with their
 * likes and comments. Paths chatroom/*, groupsendmsg/*, friendcircle/*.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using static Backend.Server;

namespace Backend.Api
{
    public static class Groups
    {
        private static Store Store => Server.Store;

        public static void Register(Dictionary<string, Func<Req, object>> r)
        {
            r["chatroom/get/group"] = q => Ok(Page(Rooms(q.Body.L("MyWxIds")), q.Body.I("Page"), q.Body.I("Pagesize")));
            r["chatroom/get/group/all"] = q => Ok(Rooms(q.Body.L("MyWxIds")));
            r["chatroom/get/mywxid"] = q => Ok(Rooms(new List<string> { q.Q("myWxId") }));
            r["chatroom/get/detail"] = q => ChangeRoom(q, c => { });
            r["chatroom/create"] = CreateRoom;
            r["chatroom/exit"] = q => Ok(Store.Rows("chatrooms").Remove(Room(q)));
            r["chatroom/add/member"] = q => ChangeRoom(q, c => q.Body.L("Members").Except(Members(c)).ToList().ForEach(m => ((JArray)c["ChatroomMembers"]).Add(Member(c, m, false))), "Members");
            r["chatroom/delete/member"] = q => ChangeRoom(q, c => c["ChatroomMembers"] = new JArray(c.Objs("ChatroomMembers").Where(m => !q.Body.L("Members").Contains(m.S("MemberId")))), "Members");
            r["chatroom/update/notice"] = q => ChangeRoom(q, c => c["Notice"] = q.Body.S("Notice"));
            r["chatroom/set/isaddressbook"] = q => ChangeRoom(q, c => c["IsAddAddressBook"] = q.Body.B("IsAddressBook"));
            r["chatroom/set/chatroomname"] = q => ChangeRoom(q, c => c["ChatroomNickname"] = q.Body.S("ChatroomNickName"), "ChatroomNickName");
            r["chatroom/set/member/nickname"] = q => ChangeRoom(q, c => c["MemberNickName"] = q.Body.S("NickName"), "NickName");
            r["chatroom/set/isshowmembername"] = q => ChangeRoom(q, c => c["IsShowMemberName"] = q.Body.B("IsShowMemberName"));
            r["chatroom/add/chatroom/link"] = AddLink;
            r["groupsendmsg/save"] = q => SaveGroupMsg(q, null);
            r["groupsendmsg/edit/again"] = q => SaveGroupMsg(q, GroupMsg(q.Body.I("GroupMsgId")));
            r["groupsendmsg/send"] = SendGroupMsg;
            r["groupsendmsg/pause"] = q => SetStatus(q, 4);
            r["groupsendmsg/cancel"] = q => SetStatus(q, 3);
            r["groupsendmsg/del"] = q => Ok(Store.Rows("groupmsgs").Remove(GroupMsg(q.QI("groupMsgId"))));
            r["groupsendmsg/del/status"] = q => Ok(Store.Rows("groupmsgs").RemoveAll(m => m.Is("UserName", Account.UserName(q)) && m.Is("Status", q.Q("status"))));
            r["groupsendmsg/get"] = q => Ok(Store.Rows("groupmsgs").Where(m => m.Is("UserName", Account.UserName(q)) && (q.Q("status").Length == 0 || q.Q("status").Split(',').Contains(m.S("Status")))).OrderByDescending(m => m.I("Id")));
            r["groupsendmsg/get/friend"] = q => Ok(GroupMsg(q.QI("groupMsgId")).Objs("ChatIds").Select(ChatView));
            r["groupsendmsg/get/finishnum"] = q => Ok(GroupMsg(q.QI("groupMsgId")).I("FinishNum"));
            r["groupsendmsg/get/device"] = q => Ok(GroupMsg(q.QI("groupMsgId")).Objs("ChatIds").GroupBy(c => c.S("MyWxId")).Select(g => (Contacts.Device(g.Key) ?? new JObject()).Pick("Imei", "MyNickName", "DeviceMemo").Set(new JObject { ["MyWxId"] = g.Key, ["Num"] = g.Count() }, "MyWxId", "Num")));
            r["friendcircle/send"] = SendPost;
            r["friendcircle/praise"] = Praise;
            r["friendcircle/get"] = q => Ok(Posts(q.Body.S("MyWxId")).Where(p => q.Body.I("Id") == 0 || p.I("Id") < q.Body.I("Id")).Take(10));
            r["friendcircle/get/filter"] = FilterPosts;
            r["friendcircle/get/single"] = q => Ok(Must(Posts(q.Body.S("MyWxId")).FirstOrDefault(p => p.Is("SnsID", q.Body.S("SnsID"))), "朋友圈不存在"));
            r["friendcircle/del"] = q => Ok(Store.Rows("sns").Remove(Post(q)));
            r["friendcircle/praise/single"] = q => React(q, true);
            r["friendcircle/comment"] = q => React(q, false);
            r["friendcircle/reply"] = q => React(q, false);
            r["friendcircle/get/commentandlike"] = CommentsAndLikes;
        }

        private static long Stamp() => DateTimeOffset.Now.ToUnixTimeSeconds();

        private static List<string> Members(JObject room) => room.Objs("ChatroomMembers").Select(m => m.S("MemberId")).ToList();

        // ChatroomMemberResponseViewModel, named from the account's friends when known.
        private static JObject Member(JObject room, string wxId, bool owner)
        {
            var name = Contacts.Find(room.S("MyWxId"), wxId)?.S("FriendNickName") ?? Contacts.Device(wxId)?.S("MyNickName") ?? wxId;
            return new JObject { ["Id"] = Store.NewId(), ["MemberId"] = wxId, ["NickName"] = name, ["ChatroomId"] = room.S("ChatroomId"), ["IsOwner"] = owner };
        }

        // ChatroomResponseViewModel with its members.
        public static JObject RoomView(JObject c)
        {
            var view = (JObject)c.DeepClone();
            view["MemberNum"] = Members(c).Count;
            view["MyNickName"] = Contacts.Device(c.S("MyWxId"))?.S("MyNickName");
            view["IsChatroom"] = true;
            return view;
        }

        private static List<JObject> Rooms(List<string> myWxIds)
        {
            return Store.Rows("chatrooms").Where(c => myWxIds.Count == 0 || myWxIds.Contains(c.S("MyWxId"))).Select(RoomView).ToList();
        }

        // The room of ChatroomId, also matching Imei and MyWxId when they are sent.
        private static JObject Room(Req q)
        {
            var b = q.Body;
            return Must(Store.Find("chatrooms", c => c.Is("ChatroomId", b.S("ChatroomId")) && (b.S("Imei").Length == 0 || c.Is("Imei", b.S("Imei"))) && (b.S("MyWxId").Length == 0 || c.Is("MyWxId", b.S("MyWxId")))), "群聊不存在");
        }

        // Applies the change to the room (the named request member must be sent) and answers the room.
        private static object ChangeRoom(Req q, Action<JObject> change, string required = null)
        {
            var room = Room(q);
            Check(required == null || q.Body.S(required).Length > 0 && q.Body.S(required) != "[]", "参数不允许为空");
            change(room);
            return Ok(RoomView(room));
        }

        private static object CreateRoom(Req q)
        {
            var device = Must(Contacts.DeviceByImei(q.Body.S("Imei")), "设备不存在");
            var members = q.Body.L("Members");
            Check(q.Body.S("MyWxId").Length == 0 || device.Is("MyWxId", q.Body.S("MyWxId")), "微信号与设备不符");
            Check(members.Count >= 2, "群成员不能少于2人");
            var room = Store.Insert("chatrooms", new JObject { ["Imei"] = device.S("Imei"), ["MyWxId"] = device.S("MyWxId"), ["IsOwner"] = true, ["Notice"] = "" });
            room["ChatroomId"] = room.I("Id") + "@chatroom";
            room["ChatroomMembers"] = new JArray(new[] { Member(room, device.S("MyWxId"), true) }.Concat(members.Select(m => Member(room, m, false))));
            room["ChatroomNickname"] = string.Join("、", room.Objs("ChatroomMembers").Select(m => m.S("NickName")));
            return Ok(RoomView(room));
        }

        private static object AddLink(Req q)
        {
            var device = Must(Contacts.DeviceByImei(q.Body.S("Imei")), "设备不存在");
            Check(q.Body.S("Link").Length > 0, "链接不能为空");
            return Ok(Store.Insert("chatroomlinks", device.Pick("Imei", "MyWxId").Set(q.Body, "Link")));
        }

        // groupsendmsg: Status 0 waiting, 1 sending, 2 done, 3 cancelled, 4 paused

        private static JObject GroupMsg(int id) => Must(Store.Find("groupmsgs", m => m.I("Id") == id), "群发消息不存在");

        private static JObject ChatView(JObject chat)
        {
            var contact = Contacts.Find(chat.S("MyWxId"), chat.S("FriendWxId")) ?? new JObject();
            var view = chat.Pick("MyWxId", "FriendWxId");
            view["FriendNickName"] = contact.S("FriendNickName") + contact.S("ChatroomNickname");
            view["MyNickName"] = Contacts.Device(chat.S("MyWxId"))?.S("MyNickName");
            return view;
        }

        // A new group message (edit/again: from an old one, keeping its chats when IsKeepChat); Context = its id.
        private static object SaveGroupMsg(Req q, JObject old)
        {
            var b = q.Body;
            var chats = old != null && b.B("IsKeepChat") ? old.Objs("ChatIds") : b.Objs("ChatIds");
            Check(b.Objs("QuickMsgs").Count > 0, "消息内容不能为空");
            Check(chats.Count > 0, "无群数据");
            return Ok(Store.Insert("groupmsgs", new JObject
            {
                ["UserName"] = Account.UserName(q),
                ["Type"] = old?.I("Type") ?? b.I("Type"),
                ["QuickMsgs"] = new JArray(b.Objs("QuickMsgs").Select(m => m.Pick("Type", "Context", "Explain"))),
                ["ChatIds"] = new JArray(chats.Select(c => c.Pick("MyWxId", "FriendWxId"))),
                ["IsKeepChat"] = b.B("IsKeepChat"),
                ["Status"] = 0,
                ["FinishNum"] = 0,
                ["AddTime"] = DateTime.Now
            }).I("Id"));
        }

        private static JObject Unfinished(Req q)
        {
            var msg = GroupMsg(q.QI("groupMsgId"));
            Check(msg.I("Status") != 2 && msg.I("Status") != 3, "群发消息已结束");
            return msg;
        }

        // Stores every message for every chat as a sent chat message; the group message is then done.
        private static object SendGroupMsg(Req q)
        {
            var msg = Unfinished(q);
            foreach (var chat in msg.Objs("ChatIds"))
            {
                foreach (var m in msg.Objs("QuickMsgs"))
                {
                    Store.Insert("messages", new JObject
                    {
                        ["MyWxId"] = chat.S("MyWxId"), ["FriendWxId"] = chat.S("FriendWxId"), ["Content"] = m.S("Context"), ["Type"] = m.I("Type"), ["Pos"] = 1,
                        ["DeviceIMEI"] = Contacts.Device(chat.S("MyWxId"))?.S("Imei"), ["UserName"] = msg.S("UserName"), ["ServiceGuid"] = Guid.NewGuid().ToString(),
                        ["AddTime"] = DateTime.Now, ["IsRead"] = true
                    });
                }
            }
            msg["FinishNum"] = msg.Objs("ChatIds").Count;
            msg["Status"] = 2;
            return Ok(msg.I("Id"));
        }

        private static object SetStatus(Req q, int status)
        {
            var msg = Unfinished(q);
            msg["Status"] = status;
            return Ok(msg.I("Id"));
        }

        // friendcircle: Type 1 text, 2 image, 3 video, 4 article; LookUpType 0 public

        private static IEnumerable<JObject> Posts(string myWxId) => Store.Rows("sns").Where(p => p.Is("MyWxId", myWxId)).OrderByDescending(p => p.I("Id"));

        private static JObject Post(Req q) => Must(Store.Find("sns", p => p.Is("SnsID", q.Body.S("SnsID"))), "朋友圈不存在");

        // The own accounts of MyWxs (MyWxRequestViewModel list); all must exist.
        private static List<JObject> Accounts(JObject b)
        {
            var accounts = b.Objs("MyWxs").Select(w => Must(Contacts.Device(w.S("MyWxId")) ?? Contacts.DeviceByImei(w.S("DeviceIMEI")), "微信号不存在")).ToList();
            Check(accounts.Count > 0, "微信号不能为空");
            return accounts;
        }

        // One post per account; Context = their SnsIDs.
        private static object SendPost(Req q)
        {
            var b = q.Body;
            var accounts = Accounts(b);
            Check(b.S("Content").Length > 0 || b.L("Images").Count > 0 || b.S("Video").Length > 0 || b.S("ArticleUrl").Length > 0, "朋友圈内容不能为空");
            return Ok(accounts.Select(d =>
            {
                var post = new JObject { ["SnsID"] = Store.NewId().ToString(), ["TimesTamp"] = Stamp(), ["CreateTime"] = Now(), ["IsPublic"] = b.I("LookUpType") == 0, ["SelfLike"] = false, ["Likelist"] = new JArray(), ["Commentlist"] = new JArray() };
                post.Set(d, "Imei", "MyWxId", "MyNickName", "MyHeadMaxImg", "MyHeadMinImg").Set(b, "Type", "Content", "Images", "Video", "ArticleTitle", "ArticleImage", "ArticleUrl", "LookUpType", "LabelIdList", "Remind", "AddWatermark");
                if (b.S("SelfComment").Length > 0)
                {
                    ((JArray)post["Commentlist"]).Add(Comment(d, b.S("SelfComment"), null));
                }
                return Store.Insert("sns", post).S("SnsID");
            }).ToList());
        }

        // A praise task for the accounts (the phones would like friends' posts).
        private static object Praise(Req q)
        {
            var accounts = Accounts(q.Body);
            Check(q.Body.I("PraiseCount") > 0, "点赞数量必须大于0");
            var row = new JObject { ["MyWxIds"] = new JArray(accounts.Select(a => a.S("MyWxId"))), ["AddTime"] = DateTime.Now };
            return Ok(Store.Insert("praisetasks", row.Set(q.Body, "PraiseCount", "MinTime", "MaxTime")));
        }

        private static object FilterPosts(Req q)
        {
            var b = q.Body;
            var end = b.S("EndTime").Length > 0 ? b.D("EndTime") : DateTime.MaxValue;
            return Ok(Posts(b.S("MyWxId")).Where(p => (b.I("LookUpType") < 0 || p.I("LookUpType") == b.I("LookUpType")) && (b.I("Type") <= 0 || p.I("Type") == b.I("Type")) && p.D("CreateTime") >= b.D("BeginTime") && p.D("CreateTime") <= end));
        }

        // SnsCommentResponseViewModel by an own account, a reply to replyTo when given.
        private static JObject Comment(JObject by, string text, string replyTo)
        {
            var c = new JObject { ["CommentId"] = Store.NewId().ToString(), ["CommentWxId"] = by.S("MyWxId"), ["NickName"] = by.S("MyNickName"), ["FriendHeadMinImg"] = by.S("MyHeadMinImg"), ["CommentText"] = text, ["TimesTamp"] = Stamp(), ["CommentTime"] = Now() };
            if (!string.IsNullOrEmpty(replyTo))
            {
                c["BeReviewedWxId"] = replyTo;
                c["BeReviewedNickName"] = Contacts.Find(by.S("MyWxId"), replyTo)?.S("FriendNickName") ?? replyTo;
            }
            return c;
        }

        // A like (praise/single) or a comment / reply (FriendId) on a post, by the account of Imei.
        private static object React(Req q, bool like)
        {
            var post = Post(q);
            var by = Must(Contacts.DeviceByImei(q.Body.S("Imei")), "设备不存在");
            if (like)
            {
                Check(!post.Objs("Likelist").Any(l => l.Is("LikeWxId", by.S("MyWxId"))), "已点赞");
                ((JArray)post["Likelist"]).Add(new JObject { ["LikeWxId"] = by.S("MyWxId"), ["NickName"] = by.S("MyNickName"), ["FriendHeadMinImg"] = by.S("MyHeadMinImg"), ["TimesTamp"] = Stamp() });
                post["SelfLike"] = post.B("SelfLike") || post.Is("MyWxId", by.S("MyWxId"));
            }
            else
            {
                Check(q.Body.S("Info").Length > 0, "评论内容不能为空");
                ((JArray)post["Commentlist"]).Add(Comment(by, q.Body.S("Info"), q.Body.S("FriendId")));
            }
            return Ok(post);
        }

        // Likes and comments others left on the account's posts, newest first (SnsCommentAndLikeResponseViewModel;
        // a like has an empty CommentText, which the client HTML-encodes like a comment's).
        private static object CommentsAndLikes(Req q)
        {
            var my = q.Body.S("MyWxId");
            var items = Posts(my).SelectMany(p =>
                p.Objs("Likelist").Where(l => !l.Is("LikeWxId", my)).Select(l => new JObject { ["FriendWxId"] = l.S("LikeWxId"), ["IsComment"] = false, ["CommentText"] = "" }.Set(l, "NickName", "FriendHeadMinImg", "TimesTamp"))
                .Concat(p.Objs("Commentlist").Where(c => !c.Is("CommentWxId", my)).Select(c => new JObject { ["FriendWxId"] = c.S("CommentWxId"), ["IsComment"] = true }.Set(c, "NickName", "FriendHeadMinImg", "CommentText", "TimesTamp")))
                .Select(r =>
                {
                    r.Merge(p.Pick("MyWxId", "SnsID", "Type", "Content", "ArticleImage", "Video"));
                    r["FriendNickName"] = r.S("NickName");
                    r["ImageUrl"] = p.L("Images").FirstOrDefault() ?? "";
                    r["AddTime"] = DateTimeOffset.FromUnixTimeSeconds(r.I("TimesTamp")).LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                    return r;
                }));
            return Ok(Page(items.OrderByDescending(i => i.I("TimesTamp")), q.Body.I("Page"), q.Body.I("Pagesize")));
        }

    }
}
