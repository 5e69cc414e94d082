/*
 * Stand-in for the backend servers: the operator account, settings and the per-device switches.
 * Paths user/*, version/get/new, log/save, questionback/save, userdic/*, keyword/*, robot/*,
 * replytemplate/*, redpocket/*, taskwork/*.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using static Backend.Server;

namespace Backend.Api
{
    public static class Account
    {
        private static Store Store => Server.Store;

        public static void Register(Dictionary<string, Func<Req, object>> r)
        {
            r["user/check"] = q => Login(q, false);
            r["user/login"] = q => Login(q, true);
            r["user/change/pwd/old"] = ChangePassword;
            r["user/change/phone"] = q => SetUser(q, "Phone", q.Q("phone"));
            r["user/change/headimg"] = q => SetUser(q, "HeadImg", q.Q("headImg"));
            r["version/get/new"] = q => Ok(Store.Version);
            r["log/save"] = q => Ok(Store.Insert("logs", Stamp(q, q.Body.Pick("Action", "ActionName", "ActionValue"))));
            r["questionback/save"] = q => Ok(Store.Insert("questionbacks", Stamp(q, q.Body.Pick("ContactName", "ContactPhone", "Content"))));
            r["userdic/get"] = q => Ok(Times(q));
            r["userdic/set"] = SetTimes;
            r["keyword/open"] = q => SetUser(q, "IsKeyWordOpen", true);
            r["keyword/close"] = q => SetUser(q, "IsKeyWordOpen", false);
            r["keyword/change"] = q => Switch(q, "IsOpenKeyWord", d => d.Set(q.Body, "IsOnline")); // keeps the operator's online state with the switch
            r["robot/get"] = q => Ok(Store.Rows("devices"));
            r["robot/change"] = q => Switch(q, "IsOpenRobot", d => d);
            r["replytemplate/get/device"] = q => Ok(Store.Rows("devices").Select(ReplyView));
            r["replytemplate/change"] = q => Switch(q, "IsOpenReply", ReplyView);
            r["replytemplate/get/replytemplate"] = ReplyTemplates;
            r["replytemplate/set"] = SetReplyTemplate;
            r["redpocket/get/device"] = q => Ok(Store.Rows("devices"));
            r["redpocket/change"] = q => Switch(q, "IsOpenRedPocket", d => d);
            r["redpocket/send"] = SendRedPocket;
            r["redpocket/open"] = q => EndRedPocket(q, "IsOpen");
            r["redpocket/refund"] = q => EndRedPocket(q, "IsRefund");
            r["redpocket/check/isover"] = q => Ok(RedPocket(q).B("IsOpen") || RedPocket(q).B("IsRefund"));
            r["redpocket/send/wallet/notice"] = q => Ok(Store.Insert("walletnotices", Stamp(q, Must(Contacts.DeviceByImei(q.Q("imei")), "设备不存在").Pick("Imei", "MyWxId"))));
            r["taskwork/get"] = q => Ok(Page(Store.Rows("taskworks").OrderByDescending(t => t.I("Id")).Select(t => t.Pick("Id", "Type", "DetailCount", "AddTime", "State")), q.Body.I("Page"), q.Body.I("Pagesize")));
            r["taskwork/get/detail"] = q => Ok(Must(Store.Find("taskworks", t => t.I("Id") == q.QI("taskId")), "任务不存在").Objs("Details"));
        }

        // The account of the request's Token; without a known token, the first account.
        public static JObject User(Req q)
        {
            var users = Store.Rows("users");
            return users.FirstOrDefault(u => !string.IsNullOrEmpty(q.Token) && u.Is("Token", q.Token)) ?? users.FirstOrDefault();
        }

        public static string UserName(Req q) => User(q)?.S("UserName");

        private static JObject Stamp(Req q, JObject row)
        {
            row["UserName"] = UserName(q);
            row["AddTime"] = DateTime.Now;
            return row;
        }

        private static object Login(Req q, bool takeOver)
        {
            var user = Must(Store.Find("users", u => u.Is("UserName", q.Body.S("UserName")) && u.Is("Password", q.Body.S("Password"))), "用户名或密码错误");
            Check(takeOver || !Store.Logins.Contains(user.S("UserName")), "AlreadyLogin");
            Store.Logins.Add(user.S("UserName"));
            user["Token"] = Guid.NewGuid().ToString();
            var view = user.Pick("UserName", "UserChName", "HeadImg", "UserGroupName", "Phone", "CompanyId", "Token");
            view["ClientVersion"] = Store.VersionName;
            return Ok(view);
        }

        private static object ChangePassword(Req q)
        {
            var user = Must(Store.Find("users", u => u.Is("UserName", q.Body.S("Mobile"))), "账号不存在");
            Check(user.Is("Password", q.Body.S("OldPassword")), "旧密码输入错误");
            Check(q.Body.S("Password").Length > 0, "新密码不能为空");
            user["Password"] = q.Body.S("Password");
            return Ok(user.S("UserName"));
        }

        private static object SetUser(Req q, string field, JToken value)
        {
            Check(value.ToString().Length > 0, "参数不允许为空");
            Must(User(q), "未登录")[field] = value;
            return Ok(value);
        }

        private static JObject Times(Req q) => Must(Store.Find("userdic", d => d.Is("UserName", UserName(q))), "未登录");

        private static object SetTimes(Req q)
        {
            var b = q.Body;
            Check(b.I("MsgMinTime") <= b.I("MsgMaxTime") && b.I("FriendMinTime") <= b.I("FriendMaxTime"), "最小时间不能大于最大时间");
            return Ok(Times(q).Set(b, "MsgMinTime", "MsgMaxTime", "FriendMinTime", "FriendMaxTime"));
        }

        // Sets one switch of the device named by Id to IsOpen and answers the device (its switches IsOpenKeyWord, IsOpenRobot, IsOpenReply, IsOpenRedPocket).
        private static object Switch(Req q, string field, Func<JObject, JObject> view)
        {
            var device = Must(Store.Find("devices", d => d.I("Id") == q.Body.I("Id")), "设备不存在");
            device[field] = q.Body.B("IsOpen");
            return Ok(view(device));
        }

        private static JObject ReplyView(JObject d)
        {
            var view = d.Pick("Id", "Imei", "DeviceMemo", "MyNickName", "MyWxId", "IsOpenReply", "ReplyTemplateGroupsId");
            view["ReplyTemplateName"] = Store.Find("replytemplates", t => t.I("ReplyTemplateGroupsId") == d.I("ReplyTemplateGroupsId"))?.S("ReplyTemplateName") ?? "";
            return view;
        }

        private static object ReplyTemplates(Req q)
        {
            var device = Must(Store.Find("devices", d => d.I("Id") == q.QI("deviceId")), "设备不存在");
            return Ok(Store.Rows("replytemplates").Select(t =>
            {
                var view = (JObject)t.DeepClone();
                view["DeviceId"] = device.I("Id");
                view["IsSelect"] = t.I("ReplyTemplateGroupsId") == device.I("ReplyTemplateGroupsId");
                return view;
            }));
        }

        private static object SetReplyTemplate(Req q)
        {
            var device = Must(Store.Find("devices", d => d.I("Id") == q.Body.I("DeivceId")), "设备不存在");
            var group = q.Body.I("ReplyTemplateGroupsId");
            Check(group == 0 || Store.Find("replytemplates", t => t.I("ReplyTemplateGroupsId") == group) != null, "回复模板不存在");
            device["ReplyTemplateGroupsId"] = group;
            return Ok(ReplyView(device));
        }

        private static object SendRedPocket(Req q)
        {
            var b = q.Body;
            var device = Must(Contacts.DeviceByImei(b.S("Imei")), "设备不存在");
            Check(IsRsaText(b.S("Password")), "支付密码格式错误");
            Check(decimal.TryParse(b.S("Amount"), out var amount) && amount > 0 && b.I("Num") > 0 && b.S("FriendWxId").Length > 0, "红包金额或个数错误");
            var guid = Guid.NewGuid().ToString("N");
            var row = new JObject { ["MessageGuid"] = guid, ["MyWxId"] = device.S("MyWxId"), ["LinkUrl"] = HttpPrefix + "redpocket/" + guid, ["IsOpen"] = false, ["IsRefund"] = false };
            row.Set(b, "Imei", "FriendWxId", "ContentType", "RedPocketType", "Amount", "Num", "Content", "BindSerial", "Password");
            return Ok(Store.Insert("redpockets", Stamp(q, row)));
        }

        // RSA cipher text arrives as base64 of at least 64 bytes.
        private static bool IsRsaText(string s)
        {
            try
            {
                return s.Length > 0 && Convert.FromBase64String(s).Length >= 64;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        // The packet named by MessageGuid or LinkUrl.
        private static JObject RedPocket(Req q)
        {
            var b = q.Body;
            return Must(Store.Find("redpockets", p => (b.S("MessageGuid").Length > 0 && p.Is("MessageGuid", b.S("MessageGuid"))) || (b.S("LinkUrl").Length > 0 && p.Is("LinkUrl", b.S("LinkUrl")))), "红包不存在");
        }

        private static object EndRedPocket(Req q, string field)
        {
            var packet = RedPocket(q);
            Check(!packet.B("IsOpen") && !packet.B("IsRefund"), "红包已被领取或已退回");
            packet[field] = true;
            return Ok(packet);
        }
    }
}
