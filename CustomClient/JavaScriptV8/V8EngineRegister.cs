/*
 * Holds one instance of each script module. When Register is called with the browser's root
 * JSObject, each module adds its own objects and functions to that object, in list order. A module
 * left out of this list exposes nothing to the page.
 */
using Chromium.WebBrowser;
using CustomClient.AppData;
using CustomClient.JavaScriptV8.Module;
using CustomClient.Utils;
using System.Collections.Generic;

namespace CustomClient.JavaScriptV8
{
    public static class V8EngineRegister
    {
        private static List<IV8EngineRegister> Registers { get; set; } = new List<IV8EngineRegister>
        {
            new UserModule()
            , new QuickMsgModule()
            , new DeviceFriendsModule()
            , new DeviceMeModule()
            , new BlackListModule()
            , new FriendLableModule()
            , new MessageModule()
            , new UtilsModule()
            , new ChatroomModule()
            , new GroupSendMsgModule()
            , new FriendCircleModule()
            , new SettingModule()
            , new HelpFormModel()
            , new BanWordModule()
            , new ZOrderMessageModule()
            , new RebotModule()
            , new TaskWorkModule()
            , new KeyWordModule()
            , new ReplyModule()
            , new CompanyExtendModule()
            , new TopFriendModule()
            , new NoDisturbModule()
            , new RedPocketModule()
            , new FollowCircleModule()
        };

        public static void Register(JSObject @object)
        {
            // Every module adds its own named object to the same root object; for example,
            // BanWordModule adds V8BanWord and BlackListModule adds V8BlackList.
            foreach (var register in Registers)
            {
                register.Register(@object);
            }
        }
    }
}
