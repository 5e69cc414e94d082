/*
 * Stand-in for the backend servers: own accounts on the phones ("devices"), their friends, labels
 * and marks, the blacklist, follow-circle and the company's extend fields. Paths devicefriends/*,
 * deviceme/*, friendlabel/*, blacklist/*, followcircle/*, extend/*.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Model.protobuf;
using Model.Response;
using Newtonsoft.Json.Linq;
using ProtoBuf;
using static Backend.Server;

namespace Backend.Api
{
    public static class Contacts
    {
        private static Store Store => Server.Store;

        public static void Register(Dictionary<string, Func<Req, object>> r)
        {
            r["devicefriends/get/beforepage"] = q => Ok(Friends(q.Body.S("MyWxid")).Where(f => q.Body.I("Id") == 0 || f.I("Id") < q.Body.I("Id")).OrderByDescending(f => f.I("Id")).Take(20).Select(FriendView));
            r["devicefriends/get/afterpage"] = q => Ok(Friends(q.Body.S("MyWxid")).Where(f => f.I("Id") > q.Body.I("Id")).OrderBy(f => f.I("Id")).Take(20).Select(FriendView));
            r["devicefriends/get/wherestr"] = Search;
            r["devicefriends/get/message"] = q => RecentMessages();
            r["devicefriends/get/group"] = q => Ok(Page(Filter(q).Select(GroupView), q.Body.I("Page"), q.Body.I("Pagesize")));
            r["devicefriends/get/group/new"] = GroupNew;
            r["devicefriends/get/group/all"] = q => Ok(Filter(q).Select(GroupView));
            r["devicefriends/get/group/all/new"] = q => Ok(ByLetter(Filter(q)));
            r["devicefriends/get/group/num"] = GroupNum;
            r["devicefriends/get/group/all/chatroom"] = WithChatroom;
            r["devicefriends/get/friends/label"] = q => Ok(Page(Labelled(q), q.Body.I("Page"), q.Body.I("Pagesize")));
            r["devicefriends/get/friends/label/all"] = q => Ok(Labelled(q));
            r["devicefriends/change/comremark"] = q => Ok(FriendView(Friend(q.Body.S("MyWxId"), q.Body.S("WxId")).Set(new JObject { ["FriendConRemark"] = q.Body.S("ConRemark") }, "FriendConRemark")));
            r["devicefriends/get/conremark"] = q => Ok(Friend(q.Body.S("MyWxId"), q.Body.S("WxId")).S("FriendConRemark"));
            r["devicefriends/get/detail"] = q => Find(q.Body.S("MyWxId"), q.Body.S("FriendWxId")) is JObject c && c["ChatroomId"] != null ? Ok(Groups.RoomView(c)) : Ok(FriendView(Friend(q.Body.S("MyWxId"), q.Body.S("FriendWxId"))));
            r["devicefriends/add"] = q => AddFriend(q, "Add");
            r["devicefriends/add/card"] = q => AddFriend(q, "Card");
            r["deviceme/get/lastfriend"] = q => Ok(Store.Rows("devices").Select(d => MeView(d, "")));
            r["deviceme/get/only"] = q => Ok(Store.Rows("devices"));
            r["deviceme/get/where"] = q => Ok(Store.Rows("devices").Select(d => MeView(d, q.Q("whereStr"))).Where(v => v["WxFriends"].Any() || v["Chatrooms"].Any()));
            r["followcircle/set"] = q => Ok(Must(DeviceByImei(q.Body.S("Imei")), "设备不存在").Set(new JObject { ["IsFollowCircle"] = q.Body.B("IsOpen") }, "IsFollowCircle"));
            r["followcircle/get"] = GetFollow;
            r["followcircle/save"] = SaveFollow;
            r["friendlabel/get/wxid"] = q => Ok(Store.Rows("labels").Select(l => LabelView(l, Marks(q.Q("friendWxId")).Any(m => m.I("LabelId") == l.I("Id")))));
            r["friendlabel/get/mark/wxid"] = q => Ok(Marks(q.Q("friendWxId")));
            r["friendlabel/get/label/group"] = q => Ok(Store.Rows("labels").GroupBy(l => l.S("GroupName")).Select(g => new JObject { ["GroupName"] = g.Key, ["FriendLabels"] = new JArray(g.Select(l => LabelView(l, false))) }));
            r["friendlabel/save/mark"] = q => Ok(Mark(new List<string> { q.Body.S("FriendWxId") }, new List<int> { q.Body.I("LabelId") }, true));
            r["friendlabel/del/mark"] = q => Ok(Mark(new List<string> { q.Body.S("FriendWxId") }, new List<int> { q.Body.I("LabelId") }, false));
            r["friendlabel/save/mark/bulk"] = q => Ok(Mark(q.Body.L("FriendWxIds"), q.Body.Ints("LabelIds"), true));
            r["friendlabel/del/mark/bulk"] = q => Ok(Mark(q.Body.L("FriendWxIds"), q.Body.Ints("LabelIds"), false));
            r["friendlabel/save/mark/group/bulk"] = MarkGroups;
            r["blacklist/get/label"] = q => Ok(Store.Rows("blacklabels").Select(l => l.Pick("Id", "LabelContent")));
            r["blacklist/get"] = q => Ok(BlackSummary(Store.Rows("blacklists").Where(b => b.Is("FriendWxId", q.Q("wxId")))));
            r["blacklist/get/own"] = q => Ok(BlackSummary(Own(q, q.Q("friendWxId"))));
            r["blacklist/save"] = SaveBlack;
            r["blacklist/del"] = DelBlack;
            r["extend/get"] = q => Ok(Store.Rows("extends").Where(e => e.I("CompanyId") == Account.User(q)?.I("CompanyId")).Select(e => e.Pick("Id", "ExtendName", "ExtendType", "Flag", "ExtendTypeValue", "CompanyId")));
            r["extend/save/change"] = SaveExtendChange;
        }

        public static JObject Device(string myWxId) => Store.Find("devices", d => d.Is("MyWxId", myWxId));

        public static JObject DeviceByImei(string imei) => Store.Find("devices", d => d.Is("Imei", imei));

        // A friend or a chat room of an own account (null when neither).
        public static JObject Find(string myWxId, string wxId)
        {
            return Store.Find("friends", f => f.Is("MyWxId", myWxId) && f.Is("FriendWxId", wxId)) ?? Store.Find("chatrooms", c => c.Is("MyWxId", myWxId) && c.Is("ChatroomId", wxId));
        }

        private static JObject Friend(string myWxId, string wxId)
        {
            return Must(Store.Find("friends", f => f.Is("MyWxId", myWxId) && f.Is("FriendWxId", wxId)), "好友不存在");
        }

        // The friends of one own account (of all when empty).
        private static IEnumerable<JObject> Friends(string myWxId) => Store.Rows("friends").Where(f => myWxId.Length == 0 || f.Is("MyWxId", myWxId));

        private static List<JObject> Marks(string friendWxId) => Store.Rows("marks").Where(m => m.Is("FriendWxId", friendWxId)).ToList();

        // DeviceFriendResponseViewModel: the friend with its account, marks and blacklist.
        public static JObject FriendView(JObject f)
        {
            var view = ((JObject)f.DeepClone()).Set(Device(f.S("MyWxId")) ?? new JObject(), "MyNickName", "MyHeadMaxImg", "MyHeadMinImg", "DeviceMemo");
            view["FriendMarks"] = new JArray(Marks(f.S("FriendWxId")));
            view["Blacklists"] = new JArray(BlackSummary(Store.Rows("blacklists").Where(b => b.Is("FriendWxId", f.S("FriendWxId")))));
            return view;
        }

        // DeviceFriendGroupResponseViewModel.
        private static JObject GroupView(JObject f)
        {
            var view = f.Pick("Imei", "MyWxId", "FriendWxId", "FriendHeadMaxImg", "FriendHeadMinImg").Set(Device(f.S("MyWxId")) ?? new JObject(), "MyNickName", "DeviceMemo");
            view["FriendNickname"] = f.S("FriendNickName");
            view["ConRemark"] = f.S("FriendConRemark");
            view["IsSelect"] = view["Disable"] = false;
            return view;
        }

        private static JObject LabelView(JObject l, bool selected)
        {
            var view = l.Pick("Id", "LabelName");
            view["IsSelect"] = selected;
            return view;
        }

        // First letter of the friend's pinyin (or name), "#" when not a latin letter.
        private static string Letter(JObject f)
        {
            var s = f.S("Pinyin") + f.S("FriendNickName");
            return s.Length > 0 && s[0] < 128 && char.IsLetter(s[0]) ? char.ToUpperInvariant(s[0]).ToString() : "#";
        }

        // DeviceFriendGroupFirstLetterResponseViewModel list.
        private static IEnumerable<JObject> ByLetter(IEnumerable<JObject> friends)
        {
            return friends.GroupBy(Letter).OrderBy(g => g.Key == "#" ? "~" : g.Key).Select(g => new JObject { ["FirstLetter"] = g.Key, ["Friends"] = new JArray(g.Select(GroupView)) });
        }

        // Friends of MyWxIds passing labelFilter, ExtendFilter (1 equal, 2 not equal, 3 contain, 4 not contain) and FirstLetters.
        private static List<JObject> Filter(Req q)
        {
            var b = q.Body;
            var my = b.L("MyWxIds");
            var letters = b.L("FirstLetters");
            var labelFilter = b.T("labelFilter") as JObject ?? new JObject();
            var labelIds = labelFilter.Ints("LabelIds");
            var extend = b.Objs("ExtendFilter").Where(e => e.S("ExtendName").Length > 0).ToList();
            var company = Account.User(q)?.S("CompanyId");
            return Store.Rows("friends").Where(f =>
            {
                var marked = Marks(f.S("FriendWxId")).Select(m => m.I("LabelId")).ToList();
                var fields = GetExtendFields(f.S("FriendWxId"), f.S("MyWxId"), company);
                return (my.Count == 0 || my.Contains(f.S("MyWxId")))
                    && (letters.Count == 0 || letters.Contains(Letter(f), StringComparer.OrdinalIgnoreCase))
                    && (labelIds.Count == 0 || Compare(labelFilter.I("FilterType"), labelIds.All(marked.Contains), labelIds.Any(marked.Contains)))
                    && extend.All(e => Compare(e.I("FilterType"), fields.S(e.S("ExtendName")) == e.S("ExtendValue"), fields.S(e.S("ExtendName")).Contains(e.S("ExtendValue"))));
            }).OrderBy(f => f.S("Pinyin")).ThenBy(f => f.I("Id")).ToList();
        }

        private static bool Compare(int type, bool equal, bool contains)
        {
            return type == 1 ? equal : type == 2 ? !equal : type == 3 ? contains : type == 4 ? !contains : true;
        }

        private static object Search(Req q)
        {
            var where = q.Body.S("WhereStr");
            var my = q.Body.S("MyWxId");
            var rooms = Store.Rows("chatrooms").Where(c => q.Body.B("IsContainChatroom") && (my.Length == 0 || c.Is("MyWxId", my)) && c.S("ChatroomNickname").Contains(where));
            return Ok(Friends(my).Where(f => new[] { "FriendNickName", "FriendConRemark", "FriendWxId", "FriendAlias", "Pinyin" }.Any(n => f.S(n).Contains(where))).Select(FriendView).Concat(rooms.Select(Groups.RoomView)));
        }

        // Protobuf ApiServerMsgModel: every chat of an own account that has messages, newest first.
        private static byte[] RecentMessages()
        {
            var list = Store.Rows("messages").Where(m => Device(m.S("MyWxId")) != null)
                .GroupBy(m => m.S("MyWxId") + "\n" + m.S("FriendWxId"))
                .Select(g => g.OrderBy(m => m.I("Id")).ToList())
                .OrderByDescending(g => g.Last().I("Id"))
                .Select(g => new DeviceFriendWMResponseViewModel
                {
                    MyWxId = g[0].S("MyWxId"),
                    FriendWxId = g[0].S("FriendWxId"),
                    Context = g.Last().S("Content"),
                    IsNoDisturb = Find(g[0].S("MyWxId"), g[0].S("FriendWxId"))?.B("IsNoDisturb") ?? false,
                    Messages = g.Skip(Math.Max(0, g.Count - 20)).Select(m => new MessageDetailResponseViewModel
                    {
                        Context = m.S("Content"),
                        Type = WireType(m.I("Type")),
                        LinkImg = m.S("LinkImg"),
                        LinkTitle = m.S("LinkTitle"),
                        LinkUrl = m.S("LinkUrl"),
                        FileName = m.S("FileName")
                    }).ToList()
                }).ToList();
            using (var ms = new MemoryStream())
            {
                Serializer.Serialize(ms, new ApiServerMsgModel { Success = true, Context = list });
                return ms.ToArray();
            }
        }

        // Phone message codes from the stored ContentType (Text 0 ... Text_File 7): 1 text, 3 image,
        // 34 voice, 43 video, 49 file or link; codes from 9999 up (system) are kept.
        private static int WireType(int contentType)
        {
            return contentType >= 0 && contentType < 8 ? new[] { 1, 3, 34, 43, 1, 49, 49, 1 }[contentType] : contentType;
        }

        // A page of friends, its items grouped by first letter.
        private static object GroupNew(Req q)
        {
            var page = Page(Filter(q), q.Body.I("Page"), q.Body.I("Pagesize"));
            page["Items"] = new JArray(ByLetter(page["Items"].Cast<JObject>()));
            return Ok(page);
        }

        // The friends split into groups of GroupNum.
        private static object GroupNum(Req q)
        {
            var friends = Filter(q).Select(GroupView).ToList();
            var size = q.Body.I("GroupNum") > 0 ? q.Body.I("GroupNum") : Math.Max(friends.Count, 1);
            return Ok(Enumerable.Range(0, (friends.Count + size - 1) / size).Select(i => new JArray(friends.Skip(i * size).Take(size))));
        }

        // The friends, those already in the chat room disabled.
        private static object WithChatroom(Req q)
        {
            var id = q.Body.S("ChatroomId");
            var members = id.Length == 0 ? new List<string>() : Must(Store.Find("chatrooms", c => c.Is("ChatroomId", id)), "群聊不存在").Objs("ChatroomMembers").Select(m => m.S("MemberId")).ToList();
            return Ok(Filter(q).Select(f => GroupView(f).Set(new JObject { ["Disable"] = members.Contains(f.S("FriendWxId")) }, "Disable")));
        }

        private static List<JObject> Labelled(Req q)
        {
            var my = q.Body.L("MyWxIds");
            return Store.Rows("friends").Where(f => (my.Count == 0 || my.Contains(f.S("MyWxId"))) && Marks(f.S("FriendWxId")).Any(m => m.I("LabelId") == q.Body.I("LabelId"))).Select(FriendView).ToList();
        }

        private static object AddFriend(Req q, string kind)
        {
            var device = Must(DeviceByImei(q.Body.S("Imei")), "设备不存在");
            Check(q.Body.S("FriendWxId").Length > 0, "参数不允许为空");
            Check(kind != "Add" || Find(device.S("MyWxId"), q.Body.S("FriendWxId")) == null, "已经是好友");
            var row = new JObject { ["Kind"] = kind, ["MyWxId"] = device.S("MyWxId"), ["Status"] = 0, ["AddTime"] = DateTime.Now };
            return Ok(Store.Insert("friendrequests", row.Set(q.Body, "Imei", "FriendWxId", "SayHi", "ChatroomId")));
        }

        // DeviceMeResponseViewModel: the account with its friends and chat rooms that contain the text.
        private static JObject MeView(JObject d, string where)
        {
            var view = d.Pick("Imei", "MyWxId", "MyHeadMaxImg", "MyHeadMinImg", "MyNickName", "ConRemark", "DeviceMemo");
            view["WxFriends"] = new JArray(Friends(d.S("MyWxId")).Where(f => (f.S("FriendNickName") + "\n" + f.S("FriendConRemark") + "\n" + f.S("FriendWxId")).Contains(where)).Select(FriendView));
            view["Chatrooms"] = new JArray(Store.Rows("chatrooms").Where(c => c.Is("MyWxId", d.S("MyWxId")) && c.S("ChatroomNickname").Contains(where)).Select(Groups.RoomView));
            return view;
        }

        private static JObject FollowDevice(Req q) => Must(DeviceByImei(q.Body.S("Imei")) ?? Device(q.Body.S("MyWxId")), "设备不存在");

        private static object GetFollow(Req q)
        {
            var device = FollowDevice(q);
            return Ok(Friends(device.S("MyWxId")).Select(f => GroupView(f).Set(new JObject { ["IsSelect"] = device.L("FollowFriends").Contains(f.S("FriendWxId")) }, "IsSelect")));
        }

        private static object SaveFollow(Req q)
        {
            var device = FollowDevice(q);
            var ids = q.Body.L("FriendWxIds");
            ids.ForEach(id => Friend(device.S("MyWxId"), id));
            device["FollowFriends"] = new JArray(ids);
            return Ok(ids);
        }

        // Gives every friend every label, or takes them away; answers the number of marks changed.
        private static int Mark(List<string> friendWxIds, List<int> labelIds, bool add)
        {
            Check(friendWxIds.Count > 0 && labelIds.Count > 0, "数据不能为空");
            var labels = labelIds.Select(id => Must(Store.Find("labels", l => l.I("Id") == id), "标签不存在")).ToList();
            friendWxIds.ForEach(w => Must(Store.Find("friends", f => f.Is("FriendWxId", w)), "好友不存在"));
            var marks = Store.Rows("marks");
            int count = 0;
            foreach (var w in friendWxIds)
            {
                foreach (var l in labels)
                {
                    var mark = marks.FirstOrDefault(m => m.Is("FriendWxId", w) && m.I("LabelId") == l.I("Id"));
                    if (add && mark == null)
                    {
                        Store.Insert("marks", new JObject { ["FriendWxId"] = w, ["LabelId"] = l.I("Id"), ["LabelName"] = l.S("LabelName") });
                    }
                    else if (add || mark == null || !marks.Remove(mark))
                    {
                        continue;
                    }
                    count++;
                }
            }
            Check(add || count > 0, "标记不存在");
            return count;
        }

        // Details in Sort order each mark the next Num filtered friends with their LabelIds.
        private static object MarkGroups(Req q)
        {
            var friends = Filter(q).Select(f => f.S("FriendWxId")).Distinct().ToList();
            var result = new JArray();
            int taken = 0;
            foreach (var d in q.Body.Objs("Details").OrderBy(d => d.I("Sort")))
            {
                var part = friends.Skip(taken).Take(Math.Max(d.I("Num"), 0)).ToList();
                taken += part.Count;
                if (part.Count > 0)
                {
                    Mark(part, d.Ints("LabelIds"), true);
                }
                result.Add(new JObject { ["Sort"] = d.I("Sort"), ["Num"] = part.Count, ["LabelIds"] = new JArray(d.Ints("LabelIds")), ["FriendWxIds"] = new JArray(part) });
            }
            return Ok(result);
        }

        private static List<JObject> Own(Req q, string friendWxId)
        {
            return Store.Rows("blacklists").Where(b => b.Is("FriendWxId", friendWxId) && b.Is("UserName", Account.UserName(q))).ToList();
        }

        // BlacklistResponseViewModel: entries counted by label.
        private static List<JObject> BlackSummary(IEnumerable<JObject> entries)
        {
            return entries.GroupBy(b => b.S("FriendWxId") + "\n" + b.I("LabelId")).Select(g => g.First().Pick("FriendWxId", "LabelId").Set(new JObject
            {
                ["CountLabel"] = g.Count(),
                ["LabelContent"] = Store.Find("blacklabels", l => l.I("Id") == g.First().I("LabelId"))?.S("LabelContent")
            }, "CountLabel", "LabelContent")).ToList();
        }

        // One entry per operator and friend; saving again changes its label.
        private static object SaveBlack(Req q)
        {
            var wxId = q.Body.S("FriendWxId");
            Must(Store.Find("blacklabels", l => l.I("Id") == q.Body.I("LabelId")), "标签不存在");
            Must(Store.Find("friends", f => f.Is("FriendWxId", wxId)), "好友不存在");
            var entry = Own(q, wxId).FirstOrDefault() ?? Store.Insert("blacklists", new JObject { ["FriendWxId"] = wxId, ["UserName"] = Account.UserName(q) });
            entry["LabelId"] = q.Body.I("LabelId");
            entry["AddTime"] = DateTime.Now;
            return Ok(entry);
        }

        private static object DelBlack(Req q)
        {
            var own = Own(q, q.Q("friendWxId"));
            Check(own.Count > 0, "黑名单记录不存在");
            own.ForEach(b => Store.Rows("blacklists").Remove(b));
            return Ok(own.Count);
        }

        // postData is raw JSON in the query: the whole rest of the query after "postData=".
        private static object SaveExtendChange(Req q)
        {
            int i = q.RawQuery.IndexOf("postData=", StringComparison.OrdinalIgnoreCase);
            var text = i < 0 ? "" : Unescape(q.RawQuery.Substring(i + 9));
            Check(text.Length > 0, "参数不允许为空");
            return Ok(Store.Insert("extendchanges", new JObject { ["UserName"] = Account.UserName(q), ["PostData"] = text, ["AddTime"] = DateTime.Now }));
        }
    }
}
