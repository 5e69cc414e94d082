/*
 * Drives the contact features through the main window's page calls. Each call goes through
 * Session.Index.CallBack as script text, and its answer is the callback's text, usually JSON.
 * Results are checked against rows in Server.Store, which are read and written under the store's
 * Sync lock. xUnit creates a new instance for every test, so the constructor clears earlier ct_
 * data and seeds the account's device, three friends and a room before each test runs. Small
 * helpers parse answers, pick IDs out of lists, and add label marks, messages and extend fields.
 */
using Backend;
using CustomClient.AppData;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace CustomClient.Tests
{
    /// <summary>
    /// Contacts, labels, blacklist, follow-circle, do-not-disturb, pin and extend fields, called on
    /// the main window as the page calls them. Each test works on its own account wxid_ct (device
    /// Imei below) with friends ct_amy, ct_bob, ct_zoe and the room ct_room@chatroom.
    /// </summary>
    public class ContactsTests : IClassFixture<SessionClosing>
    {
        /// <summary>
        /// Imei ties each seeded row to the account's device. Room is the only chat room seeded.
        /// </summary>
        private const string Me = "wxid_ct", Imei = "869000000000006", Room = "ct_room@chatroom";

        public ContactsTests()
        {
            Assert.NotNull(Session.Index); // a new login re-seeds the store
            // The clearing and seeding happen inside one lock, so they form a single step for
            // anything else that takes Sync.
            lock (Server.Store.Sync)
            {
                foreach (var table in new[] { "devices", "friends", "chatrooms", "marks", "messages", "extfields", "blacklists", "friendrequests", "extendchanges" })
                {
                    // A row is removed if it belongs to the account, or if any of its friend, wxid
                    // or post-data fields mentions a ct_ id. This one predicate covers tables with
                    // different columns.
                    Server.Store.Rows(table).RemoveAll(r => r.S("MyWxId") == Me || r.S("FriendWxId").StartsWith("ct_") || r.S("wxid").StartsWith("ct_") || r.S("PostData").Contains("ct_"));
                }
                // The follow circle starts off and with no friends, so the follow-circle test sees
                // only what it saves.
                Server.Store.Insert("devices", new JObject { ["Imei"] = Imei, ["MyWxId"] = Me, ["MyNickName"] = "测试号", ["IsFollowCircle"] = false, ["FollowFriends"] = new JArray() });
                foreach (var name in new[] { "Amy", "Bob", "Zoe" })
                {
                    // Amy, Bob and Zoe are inserted in that order, with lowercase pinyin, no
                    // remark, and neither muted nor pinned.
                    Server.Store.Insert("friends", new JObject { ["Imei"] = Imei, ["MyWxId"] = Me, ["FriendWxId"] = "ct_" + name.ToLower(), ["FriendNickName"] = name, ["Pinyin"] = name.ToLower(), ["FriendConRemark"] = "", ["IsNoDisturb"] = false, ["IsTop"] = false });
                }
                // The room's nickname contains "Bob", so searching for Bob also finds it. Its only
                // member is ct_amy.
                Server.Store.Insert("chatrooms", new JObject { ["Imei"] = Imei, ["MyWxId"] = Me, ["ChatroomId"] = Room, ["ChatroomNickname"] = "Bob的群", ["ChatroomMembers"] = new JArray(new JObject { ["MemberId"] = "ct_amy" }) });
            }
        }

        private static string Call(string call) => Session.Index.CallBack(call);

        private static JToken Json(string call) => JToken.Parse(Call(call));

        /// <summary>
        /// Takes one string field from each item, FriendWxId unless another name is given.
        /// </summary>
        private static string[] Ids(IEnumerable<JToken> list, string name = "FriendWxId") => list.Select(f => (string)f[name]).ToArray();

        /// <summary>
        /// ToList runs inside the lock, so the whole query finishes before other threads touch the
        /// table.
        /// </summary>
        private static List<JObject> Rows(string table, Func<JObject, bool> where)
        {
            lock (Server.Store.Sync)
            {
                return Server.Store.Rows(table).Where(where).ToList();
            }
        }

        /// <summary>
        /// Single fails if the friend is missing or duplicated. The constructor seeds exactly one
        /// of each.
        /// </summary>
        private static JObject Friend(string wxId) => Rows("friends", f => f.S("MyWxId") == Me && f.S("FriendWxId") == wxId).Single();

        /// <summary>
        /// The label ids are sorted, so comparisons ignore the order in which the marks were
        /// stored.
        /// </summary>
        private static int[] Marks(string wxId) => Rows("marks", m => m.S("FriendWxId") == wxId).Select(m => m.I("LabelId")).OrderBy(i => i).ToArray();

        /// <summary>
        /// Adds one marks row per label id.
        /// </summary>
        private static void Mark(string wxId, params int[] labelIds) => labelIds.ToList().ForEach(id => Add("marks", new JObject { ["FriendWxId"] = wxId, ["LabelId"] = id }));

        private static void Add(string table, JObject row)
        {
            lock (Server.Store.Sync)
            {
                Server.Store.Insert(table, row);
            }
        }

        private static JObject Message(string friendWxId, int type, string content) => new JObject { ["MyWxId"] = Me, ["FriendWxId"] = friendWxId, ["Type"] = type, ["Content"] = content };

        /// <summary>
        /// JObject.Parse accepts the single-quoted JSON the tests pass. companyid is 1001, the
        /// company that the extend tests query.
        /// </summary>
        private static JObject Fields(string wxId, string values) => new JObject { ["wxid"] = wxId, ["mywxid"] = Me, ["companyid"] = "1001", ["fields"] = JObject.Parse(values) };

        [Fact]
        public void PagesBeforeAndAfterAFriendId()
        {
            var amy = Friend("ct_amy").I("Id");
            var zoe = Friend("ct_zoe").I("Id");
            // Given Zoe's Id, the page before her holds the two friends inserted earlier, newest
            // first. Given Amy's Id, the page after her holds the two later friends in order.
            Assert.Equal(new[] { "ct_bob", "ct_amy" }, Ids(Json($"V8DeviceMessage.GetBeforePage('{Me}', {zoe})")));
            Assert.Equal(new[] { "ct_bob", "ct_zoe" }, Ids(Json($"V8DeviceMessage.GetAfterPage('{Me}', {amy})")));
        }

        [Fact]
        public void SearchFindsFriendsAndRoomsOnlyWhenAsked()
        {
            // With the room flag false only friends are answered. With true, the room whose
            // nickname contains Bob follows, as an item keyed by ChatroomId.
            Assert.Equal(new[] { "ct_bob" }, Ids(Json($"V8DeviceMessage.Search('Bob', '{Me}', false)")));
            Assert.Equal(new[] { "ct_bob", Room }, Json($"V8DeviceMessage.Search('Bob', '{Me}', true)").Select(f => (string)(f["FriendWxId"] ?? f["ChatroomId"])));
        }

        [Fact]
        public void RecentMessagesAreReadFromTheProtobufAnswer()
        {
            Add("messages", Message("ct_bob", 0, "你好"));
            Add("messages", Message("ct_bob", 0, "再见"));
            var chat = Json("V8DeviceMessage.GetResentMessage()").First();
            // The chat's Context is the last message added, while Messages lists both messages in
            // the order they were added.
            Assert.Equal(new[] { Me, "ct_bob", "再见" }, new[] { (string)chat["MyWxId"], (string)chat["FriendWxId"], (string)chat["Context"] });
            Assert.Equal(new[] { "你好", "再见" }, Ids(chat["Messages"], "Context"));
        }

        [Fact]
        public void RecentMessagesMarkUpTextAndSystemLinesAndCollectMutedChats()
        {
            // Zoe is muted before the messages are read, so her chat must be the one collected.
            Friend("ct_zoe")["IsNoDisturb"] = true;
            Add("messages", Message("ct_amy", 0, "x"));
            new[] { Message("ct_zoe", 0, "a\nb"), Message("ct_zoe", 10000, "s\nt"), Message("ct_zoe", 9999, "n\no"), Message("ct_zoe", 1, "i\nj") }.ToList().ForEach(m => Add("messages", m));
            // Clearing first means the list afterwards holds only what this answer collected.
            App.NoDisturbFriends.Clear();
            var chats = Json("V8DeviceMessage.GetResentMessage()");
            var zoe = chats.Single(c => (string)c["FriendWxId"] == "ct_zoe");
            // Types 0, 10000 and 9999 have their newline turned into <br/>. Type 1 keeps it.
            Assert.Equal(new[] { "a<br/>b", "s<br/>t", "n<br/>o", "i\nj" }, Ids(zoe["Messages"], "Context"));
            // The muted chats in the answer and App.NoDisturbFriends must match one for one, in
            // the same order.
            Assert.Equal(chats.Where(c => (bool)c["IsNoDisturb"]).Select(c => c["MyWxId"] + "/" + c["FriendWxId"]), App.NoDisturbFriends.Select(f => f.MyWxId + "/" + f.FriendWxId));
            Assert.Contains(Me + "/ct_zoe", App.NoDisturbFriends.Select(f => f.MyWxId + "/" + f.FriendWxId));
        }

        [Fact]
        public void PagedListingsAnswerThePageAsked()
        {
            Mark("ct_amy", 33);
            Mark("ct_bob", 33);
            // Page 2 with size 2 over three friends: page 1 holds Amy and Bob, so page 2 holds
            // only Zoe, and TotalItems is 3.
            var page = Json($"V8DeviceMessage.GetDeviceFriendsGroup('[\"{Me}\"]', 0, '[]', 2, 2, '[]')");
            Assert.Equal(new[] { 2, 3 }, new[] { (int)page["CurrentPage"], (int)page["TotalItems"] });
            Assert.Equal(new[] { "ct_zoe" }, Ids(page["Items"]));
            // Grouped by the given first letters. With size 2 the page holds the A and Z groups,
            // and Zoe sits in Z.
            page = Json($"V8DeviceMessage.GetDeviceFriendsGroupNew('[\"{Me}\"]', 0, '[]', 1, 2, '[]', '[\"A\",\"Z\"]')");
            Assert.Equal(new[] { "A", "Z" }, Ids(page["Items"], "FirstLetter"));
            Assert.Equal(new[] { "ct_zoe" }, Ids(page["Items"][1]["Friends"]));
            // Two friends carry label 33. Page 2 with size 1 is the second of them, Bob.
            page = Json($"V8DeviceMessage.GetDeviceFriendsLabel('[\"{Me}\"]', 33, 2, 1)");
            Assert.Equal(2, (int)page["TotalItems"]);
            Assert.Equal(new[] { "ct_bob" }, Ids(page["Items"]));
        }

        [Fact]
        public void WholeListingsGroupSplitAndDisableFriends()
        {
            Mark("ct_amy", 33);
            Mark("ct_zoe", 33);
            // The All listing ignores the page and size arguments and answers all three friends.
            Assert.Equal(new[] { "ct_amy", "ct_bob", "ct_zoe" }, Ids(Json($"V8DeviceMessage.GetDeviceFriendsGroupAll('[\"{Me}\"]', 0, '[]', 1, 1, '[]')")));
            var letters = Json($"V8DeviceMessage.GetDeviceFriendsGroupAllNew('[\"{Me}\"]', 0, '[]', 1, 1, '[]', '[\"B\",\"Z\"]')");
            Assert.Equal(new[] { "B:ct_bob", "Z:ct_zoe" }, letters.Select(g => g["FirstLetter"] + ":" + string.Join(",", Ids(g["Friends"]))));
            // The last argument is the chunk size: three friends in chunks of 2 give Amy and Bob,
            // then Zoe.
            var groups = Json($"V8DeviceMessage.GetDeviceFriendsGroupNum('[\"{Me}\"]', 0, '[]', 1, 1, '[]', 2)");
            Assert.Equal(new[] { "ct_amy,ct_bob", "ct_zoe" }, groups.Select(g => string.Join(",", Ids(g))));
            var room = Json($"V8DeviceMessage.GetDeviceFriendsWithChatroom('[\"{Me}\"]', 0, '[]', '[]', '{Room}')");
            // Friends already in the room are answered with Disable set. Only Amy is a member.
            Assert.Equal(new[] { "ct_amy" }, Ids(room.Where(f => (bool)f["Disable"])));
            Assert.Equal(new[] { "ct_amy", "ct_zoe" }, Ids(Json($"V8DeviceMessage.GetDeviceFriendsLabelAll('[\"{Me}\"]', 33)")));
        }

        [Fact]
        public void ListingFiltersReachTheServerAsThePageGaveThem()
        {
            Mark("ct_amy", 31);
            Mark("ct_bob", 31, 32);
            Add("extfields", Fields("ct_amy", "{'客户来源':'展会'}"));
            Add("extfields", Fields("ct_zoe", "{'客户来源':'网络'}"));
            var extend = "[{\"ExtendName\":\"客户来源\",\"ExtendValue\":\"展\",\"FilterType\":3}]";
            // The label mode 2 with [32] and the extend filter with FilterType 3 are passed
            // through together. Only Amy, whose source value contains 展, comes back.
            Assert.Equal(new[] { "ct_amy" }, Ids(Json($"V8DeviceMessage.GetDeviceFriendsGroupAll('[\"{Me}\"]', 2, '[32]', 1, 20, '{extend}')")));
        }

        [Fact]
        public void RemarkIsChangedAndReadBack()
        {
            // ChangeFriendRemark answers the changed friend as JSON, and SelectFriendRemark
            // answers the remark as plain text.
            Assert.Equal("老鲍", (string)Json($"V8DeviceMessage.ChangeFriendRemark('{Me}', 'ct_bob', '老鲍', '{Imei}')")["FriendConRemark"]);
            Assert.Equal("老鲍", Friend("ct_bob").S("FriendConRemark"));
            Assert.Equal("老鲍", Call($"V8DeviceMessage.SelectFriendRemark('{Me}', 'ct_bob', '{Imei}')"));
        }

        [Fact]
        public void DetailAnswersTheFriendWithItsMarks()
        {
            Mark("ct_amy", 32);
            var detail = Json($"V8DeviceMessage.Detail('{Imei}', '{Me}', 'ct_amy')");
            Assert.Equal("Amy", (string)detail["FriendNickName"]);
            Assert.Equal(new[] { 32 }, detail["FriendMarks"].Select(m => (int)m["LabelId"]));
        }

        [Fact]
        public void FriendRequestsByIdAndByCardAreStoredForTheDevice()
        {
            // The first request names the room it came from. The card request stores an empty
            // room, as the expected rows show.
            Assert.Equal("ct_new", (string)Json($"V8DeviceMessage.AddNewFriend('{Imei}', 'ct_new', 'hi', '{Room}')")["FriendWxId"]);
            Call($"V8DeviceMessage.AddCardFriend('{Imei}', 'ct_card', 'hello')");
            var sent = Rows("friendrequests", r => r.S("MyWxId") == Me).Select(r => string.Join("|", r.S("Kind"), r.S("FriendWxId"), r.S("SayHi"), r.S("ChatroomId")));
            Assert.Equal(new[] { "Add|ct_new|hi|" + Room, "Card|ct_card|hello|" }, sent);
        }

        [Fact]
        public void EmptyArgumentsSendNothingAndNeverCallBack()
        {
            // Session.Index.Call returns the answer as a task without waiting for it. Each of
            // these calls has one empty argument.
            var calls = new[]
            {
                $"V8DeviceMessage.Search('', '{Me}', true)",
                $"V8DeviceMessage.Detail('{Imei}', '', 'ct_amy')",
                $"V8DeviceMessage.AddNewFriend('{Imei}', '', 'hi', '')",
                "V8DeviceMessage.AddCardFriend('', 'ct_card', 'hi')",
                "V8DeviceMe.Search('')"
            }.Select(c => Session.Index.Call(c)).ToList();
            // A later call is answered first, so the empty calls have had their turn before the
            // check that none of them called back.
            Call($"V8DeviceMessage.SelectFriendRemark('{Me}', 'ct_bob', '{Imei}')");
            Assert.All(calls, t => Assert.False(t.IsCompleted));
            Assert.Empty(Rows("friendrequests", r => r.S("MyWxId") == Me));
        }

        [Fact]
        public void FailuresAnswerAsEachFunctionWritesThem()
        {
            // Each function writes its own failure answer: empty text, a message, or "false" and
            // "False" in different cases.
            Assert.Equal("", Call($"V8DeviceMessage.AddNewFriend('{Imei}', 'ct_amy', 'hi', '')"));
            Assert.Equal("群聊不存在", Call($"V8DeviceMessage.GetDeviceFriendsWithChatroom('[\"{Me}\"]', 0, '[]', '[]', 'ct_none@chatroom')"));
            Assert.Equal("", Call($"V8DeviceMessage.Detail('{Imei}', '{Me}', 'ct_none')"));
            // OutputOf catches the output line that matches while the call runs. An empty friend
            // list shows a toast and answers "false".
            var toast = Session.Index.OutputOf(l => l.StartsWith("JsToast(false"), () => Assert.Equal("false", Call("V8FriendLable.SaveFriendLableBulk('[]', '[33]')")));
            Assert.Equal("JsToast(false, \"数据不能为空\");", toast);
            Assert.Equal("False", Call("V8BlackList.SaveBlackListByWechatId('ct_amy', 99)"));
            Assert.Equal("false", Call($"V8NoDisturbFriend.SetIsNoDisturb('{Me}', 'ct_none', true)"));
            // Without a wxid the extend save fails, and nothing is logged in extendchanges.
            Assert.StartsWith("插入失败", Call("V8CompanyExtend.SetExtendField('{\"mywxid\":\"wxid_ct\",\"客户来源\":\"ct_x\"}')"));
            Assert.Empty(Rows("extendchanges", r => r.S("PostData").Contains("ct_")));
            // While the server is down, both extend calls answer empty text.
            Server.Stop(); // the extend-field service and the web API cannot be reached
            try
            {
                Assert.Equal("", Call("V8CompanyExtend.SetExtendField('{\"wxid\":\"ct_amy\",\"客户来源\":\"展会\"}')"));
                Assert.Equal("", Call($"V8CompanyExtend.GetCompanyExtendField('ct_amy', '{Me}', 1001)"));
            }
            finally
            {
                // The server is restarted and the session stopped in finally, so later tests start
                // from a running server even if an assertion fails.
                Server.Start();
                Session.Stop();
            }
        }

        [Fact]
        public void DeviceMeListsAccountsAndSearchesTheirContacts()
        {
            var mine = Json("V8DeviceMe.GetFriends()").Single(d => (string)d["MyWxId"] == Me);
            Assert.Equal(new[] { "ct_amy", "ct_bob", "ct_zoe" }, Ids(mine["WxFriends"]));
            // GetCurretWechat answers every stored device in store order, not just this account.
            Assert.Equal(Rows("devices", d => true).Select(d => d.S("MyWxId")), Ids(Json("V8DeviceMe.GetCurretWechat()"), "MyWxId"));
            mine = Json("V8DeviceMe.Search('Bob')").Single(d => (string)d["MyWxId"] == Me);
            Assert.Equal(new[] { "ct_bob" }, Ids(mine["WxFriends"]));
            Assert.Equal(new[] { Room }, Ids(mine["Chatrooms"], "ChatroomId"));
        }

        [Fact]
        public void SingleLabelsAreReadSavedAndDeleted()
        {
            Mark("ct_amy", 31);
            Assert.Equal(new[] { 31 }, Json("V8FriendLable.GetFriendLableByWechatId('ct_amy')").Where(l => (bool)l["IsSelect"]).Select(l => (int)l["Id"]));
            Assert.Equal(new[] { 31 }, Json("V8FriendLable.GetFriendMarkByWechatId('ct_amy')").Select(m => (int)m["LabelId"]));
            // These calls are not awaited, so Client.Wait polls the store until the marks match.
            Session.Index.Call("V8FriendLable.SaveFriendLable('ct_amy', 33, 'VIP')");
            Client.Wait(() => Marks("ct_amy").SequenceEqual(new[] { 31, 33 }));
            Session.Index.Call("V8FriendLable.DeleteFriendLable('ct_amy', 31)");
            Client.Wait(() => Marks("ct_amy").SequenceEqual(new[] { 33 }));
            var groups = Json("V8FriendLable.GetAllLable()");
            // Every stored label appears once under its group name.
            Assert.Equal(Rows("labels", l => true).Select(l => l.S("GroupName") + l.S("LabelName")).OrderBy(n => n), groups.SelectMany(g => g["FriendLabels"].Select(l => (string)g["GroupName"] + l["LabelName"])).OrderBy(n => n));
        }

        [Fact]
        public void BulkLabelsAreSavedAndDeletedByIdsOrByObjects()
        {
            // Both friends get labels 32 and 33.
            Assert.Equal("true", Call("V8FriendLable.SaveFriendLableBulk('[\"ct_amy\",\"ct_zoe\"]', '[32,33]')"));
            Assert.Equal(new[] { 32, 33 }, Marks("ct_zoe"));
            // Deleting by plain ids and by objects with FriendWxId both work. Amy loses 32 and
            // keeps 33, while Zoe loses 33 and keeps 32.
            Assert.Equal("true", Call("V8FriendLable.DeleteFriendLableBulk('[\"ct_amy\"]', 32)"));
            Assert.Equal("true", Call("V8FriendLable.DeleteFriendLableBulk('[{\"FriendWxId\":\"ct_zoe\"}]', 33)"));
            Assert.Equal(new[] { 33 }, Marks("ct_amy"));
            Assert.Equal(new[] { 32 }, Marks("ct_zoe"));
        }

        [Fact]
        public void GroupBulkLabelsMarkTheFilteredFriendsInSortOrder()
        {
            // The entries run in Sort order. Sort 1 with Num 1 takes the first friend, Amy, for
            // label 33. Sort 2 with Num 5 takes the remaining two, Bob and Zoe, for label 32. The
            // answer lists the friends in that same order.
            var answer = Json($"V8FriendLable.SaveFriendLableBulkGroup('[\"{Me}\"]', 0, '[]', '[]', '[{{\"Sort\":2,\"Num\":5,\"LabelIds\":[32]}},{{\"Sort\":1,\"Num\":1,\"LabelIds\":[33]}}]')");
            Assert.Equal(new[] { "ct_amy", "ct_bob,ct_zoe" }, answer.Select(d => string.Join(",", d["FriendWxIds"])));
            Assert.Equal(new[] { 33 }, Marks("ct_amy"));
            Assert.Equal(new[] { 32 }, Marks("ct_zoe"));
        }

        [Fact]
        public void BlacklistEntryIsSavedReadAndDeleted()
        {
            // The labels are answered in store order.
            Assert.Equal(Rows("blacklabels", l => true).Select(l => l.S("LabelContent")), Ids(Json("V8BlackList.GetBlackListLable()"), "LabelContent"));
            Assert.Equal("True", Call("V8BlackList.SaveBlackListByWechatId('ct_bob', 42)"));
            // The entry is stored under the operator's user name, with the label id given.
            Assert.Equal("operator/42", Rows("blacklists", b => b.S("FriendWxId") == "ct_bob").Select(b => b.S("UserName") + "/" + b.I("LabelId")).Single());
            var own = Json("V8BlackList.GetBlackListByWechatUserId('ct_bob')").Single();
            Assert.Equal("广告", (string)own["LabelContent"]);
            Assert.Equal("True", Call("V8BlackList.DelBlackListByWechatUserId('ct_bob')"));
            Assert.Empty(Rows("blacklists", b => b.S("FriendWxId") == "ct_bob"));
        }

        [Fact]
        public void BlacklistByWxIdCountsEveryOperatorsEntryForThatFriend()
        {
            Assert.Equal("True", Call("V8BlackList.SaveBlackListByWechatId('ct_bob', 42)"));
            // A second operator's entry for the same friend and label.
            Add("blacklists", new JObject { ["FriendWxId"] = "ct_bob", ["UserName"] = "other", ["LabelId"] = 42 });
            var entry = Json("V8BlackList.GetBlackListByWxId('ct_bob')").Single();
            // Entries are grouped by label: label 42 appears once, with both operators counted.
            Assert.Equal(new[] { "广告", "2" }, new[] { (string)entry["LabelContent"], (string)entry["CountLabel"] });
            Assert.Empty(Json("V8BlackList.GetBlackListByWxId('ct_amy')"));
        }

        [Fact]
        public void FollowCircleIsSwitchedAndItsFriendsSaved()
        {
            Assert.Equal("True", Call($"V8FollowCircle.Set('{Imei}', true)"));
            Assert.Equal("True", Call($"V8FollowCircle.SaveFollowFriend('{Imei}', '{Me}', '[\"ct_bob\"]')"));
            var device = Rows("devices", d => d.S("MyWxId") == Me).Single();
            Assert.True(device.B("IsFollowCircle"));
            // The saved friends are stored as a list on the device row.
            Assert.Equal(new[] { "ct_bob" }, device.L("FollowFriends"));
            Assert.Equal(new[] { "ct_bob" }, Ids(Json($"V8FollowCircle.GetFollowFriend('{Imei}', '{Me}')").Where(f => (bool)f["IsSelect"])));
        }

        [Fact]
        public void MuteAddsToAndUnmuteRemovesFromTheNoDisturbList()
        {
            App.NoDisturbFriends.Clear();
            // Muting sets the friend's flag and adds the friend to App.NoDisturbFriends. Unmuting
            // clears both.
            Assert.Equal("True", Call($"V8NoDisturbFriend.SetIsNoDisturb('{Me}', 'ct_amy', true)"));
            Assert.True(Friend("ct_amy").B("IsNoDisturb"));
            Assert.Equal(new[] { "ct_amy" }, App.NoDisturbFriends.Where(f => f.MyWxId == Me).Select(f => f.FriendWxId));
            Assert.Equal("True", Call($"V8NoDisturbFriend.SetIsNoDisturb('{Me}', 'ct_amy', false)"));
            Assert.False(Friend("ct_amy").B("IsNoDisturb"));
            Assert.Empty(App.NoDisturbFriends);
        }

        [Fact]
        public void PinAndUnpinAFriend()
        {
            // Set and Del both answer the friend, whose IsTop mirrors what was stored.
            Assert.True((bool)Json($"V8TopFriend.Set('{Me}', 'ct_zoe')")["IsTop"]);
            Assert.True(Friend("ct_zoe").B("IsTop"));
            Assert.False((bool)Json($"V8TopFriend.Del('{Me}', 'ct_zoe')")["IsTop"]);
            Assert.False(Friend("ct_zoe").B("IsTop"));
        }

        [Fact]
        public void ExtendFieldsAreListedAndSavedThroughTheService()
        {
            Assert.Equal(Rows("extends", e => e.I("CompanyId") == 1001).Select(e => e.S("ExtendName")), Ids(Json("V8CompanyExtend.GetCompanyExtend()"), "ExtendName"));
            var post = "{\"wxid\":\"ct_amy\",\"mywxid\":\"wxid_ct\",\"companyid\":\"1001\",\"客户来源\":\"展会\",\"备注\":\"3#楼 老客户&转介绍+1\"}";
            // The post text, with its #, & and + characters, is logged in extendchanges exactly as
            // sent.
            Assert.Equal("插入成功", Call($"V8CompanyExtend.SetExtendField('{post}')"));
            Assert.Equal("展会", Rows("extfields", r => r.S("wxid") == "ct_amy").Single()["fields"]["客户来源"]);
            Assert.Equal(post, Rows("extendchanges", r => r.S("PostData").Contains("ct_amy")).Single().S("PostData"));
        }

        [Fact]
        public void ExtendFieldValuesAreJoinedByNameForTheOneContact()
        {
            Add("extfields", Fields("ct_amy", "{'客户来源':'展会','其他':'x'}"));
            Add("extfields", Fields("ct_bob", "{'年龄':'30'}"));
            var list = Json($"V8CompanyExtend.GetCompanyExtendField('ct_amy', '{Me}', 1001)");
            // One entry per extend of company 1001, in store order. Amy's value is filled in by
            // name and left empty when she has none. Her field 其他 and Bob's fields do not appear.
            Assert.Equal(Rows("extends", e => e.I("CompanyId") == 1001).Select(e => e.S("ExtendName") == "客户来源" ? "展会" : ""), list.Select(e => (string)e["values"]));
        }
    }
}
