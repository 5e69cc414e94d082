/*
 * Exposes one function to page script, V8NoDisturbFriend.SetIsNoDisturb, which mutes or unmutes a
 * friend for one of the user's own accounts. It posts the pair and the flag to the web API on a
 * background task. When the request succeeds, it mirrors the change in the shared
 * App.NoDisturbFriends list. It then reports the outcome to the page's callback. A failed request
 * is logged, shown as a toast and answered with "false", and the list is left untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Chromium.Remote;
using Chromium.WebBrowser;
using CustomClient.AppData;
using CustomClient.Common;
using CustomClient.DataSource;
using CustomClient.Model.Request.UserAccount;
using CustomClient.Utils;
using CustomClient.View;
using Model;
using Model.Request;
using Model.Request.UserAccount;
using Newtonsoft.Json;

namespace CustomClient.JavaScriptV8.Module
{
    /// <summary>
    /// 免打扰
    /// </summary>
    public class NoDisturbModule : IV8EngineRegister
    {
        public void Register(JSObject @object)
        {
            // Page script calls this object name and the function name added below, so renaming
            // either breaks the page.
            var JS = @object.AddObject("V8NoDisturbFriend");
            SetNoDisturbFriend(JS);
        }

        /// <summary>
        /// 设置好友免打扰
        /// </summary>
        /// <param name="jfunc"></param>
        private void SetNoDisturbFriend(JSObject jfunc)
        {
            var callFunc = jfunc.AddFunction("SetIsNoDisturb");
            callFunc.Execute += async (sender, args) =>
            {
                try
                {
                    // The context is captured here, before the background task starts, so the
                    // callback can later be run against it from inside that task.
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);//js回调代码
                    // Positions are fixed: 0 is the own account id, 1 the friend id, and 2 is true
                    // to mute or false to unmute.
                    string myWxId = args.Arguments[0].StringValue;
                    string friendWxId = args.Arguments[1].StringValue;
                    bool isNoDisturb = args.Arguments[2].BoolValue;
                    await Task.Factory.StartNew(() =>
                    {
                        var resp = ApiClient.Instance.Post(App.WebApiPath + @"nodisturbfriend/set", new TopFriendRequestViewModel()
                        {
                            MyWxId = myWxId,
                            FriendWxId = friendWxId,
                            Set = isNoDisturb
                        });
                        if (!resp.ServerMsg.Success)
                        {
                            global::Common.MyLog.LogE(resp.ServerMsg.ErrContext);
                            Index._index.JsToast(false, resp.ServerMsg.ErrContext);
                            V8CallBack.CallBack(v8Context, callback, "false");
                            return;
                        }
                        
                        if (isNoDisturb)
                        {
                            // No existence check is made, so muting the same pair twice adds two
                            // entries.
                            App.NoDisturbFriends.Add(new global::Model.Response.DeviceFriendWMResponseViewModel() {MyWxId = myWxId, FriendWxId = friendWxId});
                        }
                        else
                        {
                            // Only the first matching entry is removed, and a pair that is not in
                            // the list is skipped by the null check.
                            var nof = App.NoDisturbFriends.Where(c => c.MyWxId == myWxId && c.FriendWxId == friendWxId).FirstOrDefault();
                            if (!nof.IsNull())
                            {
                                App.NoDisturbFriends.Remove(nof);
                            }
                        }
                        // Success reaches the page as bool.ToString(), that is "True", while the
                        // failure path above sends lowercase "false".
                        V8CallBack.CallBack(v8Context, callback, resp.ServerMsg.Success.ToString());
                    });
                }
                catch (Exception ex)
                {
                    global::Common.MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }
    }
}
