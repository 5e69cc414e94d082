/*
 * Stand-in for the backend servers: chat messages (stored from the socket, paged back), ban words,
 * quick messages (own and public), work-order messages, do-not-disturb and pinned chats. Paths
 * message/*, banword/*, quickmsg/*, publicquickmsg/*, zordermessage/*, nodisturbfriend/set,
 * topfriend/*.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.protobuf;
using Newtonsoft.Json.Linq;
using static Backend.Server;

namespace Backend.Api
{
    public static class Chat
    {
        private static Store Store => Server.Store;

        public static void Register(Dictionary<string, Func<Req, object>> r)
        {
            r["message/show/page"] = ShowPage;
            r["message/change/noread"] = ChangeNoRead;
            r["message/change/content"] = ChangeContent;
            r["banword/getlist"] = r["banword/get"] = q => Ok(Store.Rows("banwords").Select(w => w.Pick("Id", "Context")));
            r["banword/add"] = AddBanWordHits;
            r["quickmsg/get/all"] = q => Ok(QuickGroups(false));
            r["publicquickmsg/get/all"] = q => Ok(QuickGroups(true));
            r["quickmsg/save/group"] = SaveQuickGroup;
            r["quickmsg/del/group"] = DelQuickGroup;
            r["quickmsg/save/msg"] = SaveQuickMsg;
            r["quickmsg/del/msg"] = DelQuickMsg;
            r["zordermessage/get"] = q => Ok(Store.Rows("zordermessages").OrderByDescending(m => m.D("PublicTime")));
            r["zordermessage/change/read"] = ReadZOrder;
            r["zordermessage/check/noread"] = q => Ok(Store.Rows("zordermessages").Count(m => !m.B("IsRead")));
            r["nodisturbfriend/set"] = q => SetContact(q, "IsNoDisturb", q.Body.B("Set"));
            r["topfriend/set"] = q => SetContact(q, "IsTop", true);
            r["topfriend/del"] = q => SetContact(q, "IsTop", false);
        }

        // Stores a chat message the client sent over the socket.
        public static JObject StoreSent(MessageModel m)
        {
            var row = JObject.FromObject(m);
            row["AddTime"] = DateTime.Now;
            row["IsRead"] = true;
            return Store.Insert("messages", row);
        }

        // The stored messages between an own account and a contact, oldest first.
        public static List<JObject> Messages(string myWxId, string friendWxId)
        {
            return Store.Rows("messages").Where(m => m.Is("MyWxId", myWxId) && m.Is("FriendWxId", friendWxId)).OrderBy(m => m.I("Id")).ToList();
        }

        // MessageResponseViewModel (Context = the content, FileSize a number) plus the stored members.
        private static JObject MessageView(JObject m)
        {
            var view = (JObject)m.DeepClone();
            view["Context"] = m.S("Content");
            view["FileSize"] = m.I("FileSize");
            return view;
        }

        // Messages of the pair older than Id (all when 0), newest first, at most 20.
        private static object ShowPage(Req q)
        {
            var id = q.Body.I("Id");
            return Ok(Messages(q.Body.S("MywxId"), q.Body.S("FriendwxId")).Where(m => id == 0 || m.I("Id") < id).OrderByDescending(m => m.I("Id")).Take(20).Select(MessageView));
        }

        private static object ChangeNoRead(Req q)
        {
            Must(Contacts.Find(q.Body.S("MyWxId"), q.Body.S("FriendWxId")), "好友不存在");
            var unread = Messages(q.Body.S("MyWxId"), q.Body.S("FriendWxId")).Where(m => !m.B("IsRead")).ToList();
            unread.ForEach(m => m["IsRead"] = true);
            return Ok(unread.Count);
        }

        private static object ChangeContent(Req q)
        {
            var msg = Must(Store.Find("messages", m => m.I("Id") == q.Body.I("MessageId") && m.Is("Content", q.Body.S("OldContent"))), "消息不存在");
            msg["Content"] = q.Body.S("NewContent");
            return Ok(MessageView(msg));
        }

        private static object AddBanWordHits(Req q)
        {
            var hits = q.Body.Objs("BanWordLists");
            Check(hits.Count > 0, "数据不能为空");
            return Ok(hits.Select(h => Store.Insert("banwordhits", new JObject { ["UserName"] = Account.UserName(q), ["AddTime"] = DateTime.Now }.Set(h, "MyWxId", "FriendWxId", "Context", "BanWordId", "BanWordContext"))).ToList());
        }

        // QuickMsgGroupResponseViewModel list, each group with its messages.
        private static IEnumerable<JObject> QuickGroups(bool isPublic)
        {
            return Store.Rows("quickmsggroups").Where(g => g.B("IsPublic") == isPublic).Select(g =>
            {
                var view = g.Pick("Id", "QuickMsgGroupName");
                view["QuickMsgs"] = new JArray(Store.Rows("quickmsgs").Where(m => m.I("QuickMsgGroupId") == g.I("Id")));
                return view;
            });
        }

        private static JObject QuickGroup(int id)
        {
            return Must(Store.Find("quickmsggroups", g => g.I("Id") == id && !g.B("IsPublic")), "分组不存在");
        }

        private static object SaveQuickGroup(Req q)
        {
            Check(q.Body.S("QuickMsgGroupName").Length > 0, "分组名称不能为空");
            var group = q.Body.I("Id") == 0 ? Store.Insert("quickmsggroups", new JObject { ["IsPublic"] = false }) : QuickGroup(q.Body.I("Id"));
            return Ok(group.Set(q.Body, "QuickMsgGroupName"));
        }

        private static object DelQuickGroup(Req q)
        {
            var group = QuickGroup(q.QI("id"));
            Store.Rows("quickmsggroups").Remove(group);
            Store.Rows("quickmsgs").RemoveAll(m => m.I("QuickMsgGroupId") == group.I("Id"));
            return Ok(group.I("Id"));
        }

        private static object SaveQuickMsg(Req q)
        {
            var b = q.Body;
            var childs = b.Objs("Childs");
            QuickGroup(b.I("QuickMsgGroupId"));
            Check(childs.Count > 0, "消息内容不能为空");
            var msg = b.I("Id") == 0 ? Store.Insert("quickmsgs", new JObject()) : Must(Store.Find("quickmsgs", m => m.I("Id") == b.I("Id")), "快捷消息不存在");
            msg.Set(b, "QuickMsgName", "QuickMsgGroupId");
            msg["ChildType"] = string.Join(",", childs.Select(c => c.I("Type")).Distinct());
            msg["QuickMsgChilds"] = new JArray(childs.Select(c => new JObject { ["Id"] = Store.NewId(), ["QuickMsgId"] = msg.I("Id") }.Set(c, "Type", "Context", "Explain")));
            return Ok(msg);
        }

        private static object DelQuickMsg(Req q)
        {
            var msg = Must(Store.Find("quickmsgs", m => m.I("Id") == q.QI("id")), "快捷消息不存在");
            QuickGroup(msg.I("QuickMsgGroupId"));
            Store.Rows("quickmsgs").Remove(msg);
            return Ok(msg.I("Id"));
        }

        private static object ReadZOrder(Req q)
        {
            var msg = Must(Store.Find("zordermessages", m => m.I("Id") == q.QI("id")), "消息不存在");
            msg["IsRead"] = true;
            return Ok(msg);
        }

        private static object SetContact(Req q, string field, bool value)
        {
            var contact = Must(Contacts.Find(q.Body.S("MyWxId"), q.Body.S("FriendWxId")), "好友不存在");
            contact[field] = value;
            return Ok(contact);
        }
    }
}
