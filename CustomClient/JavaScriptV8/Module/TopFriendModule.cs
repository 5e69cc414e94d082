/*
 * Exposes a V8TopFriend object to page scripts, with Set and Del functions that pin or unpin a
 * friend for an account. Both take an account id and a friend id and post them to the
 * topfriend/set or topfriend/del service. Like the task module, each handler reads its arguments
 * and V8 context on the calling thread and runs the post on a thread-pool task. It passes the
 * service's Context to the script callback only on success.
 */
using Chromium.Remote;
using CustomClient.Common;
using CustomClient.Utils;
using System;
using System.Linq;
using System.Threading.Tasks;
using Chromium.WebBrowser;
using Chromium.Remote.Event;
using Common;
using CustomClient.AppData;
using Model.Request;

namespace CustomClient.JavaScriptV8.Module
{
    /// <summary>
    /// 置顶好友模块
    /// </summary>
    public class TopFriendModule : IV8EngineRegister
    {
        public void Register(JSObject @object)
        {
            // The module's functions hang off V8TopFriend, so scripts call them as V8TopFriend.Set
            // and V8TopFriend.Del.
            var topFriendClass = @object.AddObject("V8TopFriend");
            SetTopFriend(topFriendClass);
            DelTopFriend(topFriendClass);
        }

        private void SetTopFriend(JSObject jfunc)
        {
            jfunc.AddFunction("Set").Execute += async (object sender, CfrV8HandlerExecuteEventArgs args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction == true);
                    // The first argument is the account's id and the second is the friend's, so
                    // Set("a", "b", fn) posts MyWxId "a" and FriendWxId "b".
                    string myWxId = args.Arguments[0].StringValue;
                    string friendWxId = args.Arguments[1].StringValue;

                    await Task.Factory.StartNew(() =>
                    {
                        var reslut = ApiClient.Instance.Post(App.WebApiPath + "topfriend/set", new TopFriendRequestViewModel()
                        {
                            MyWxId = myWxId,
                            FriendWxId = friendWxId
                        });


                        // A failed response is neither logged nor reported, so the script's
                        // callback simply never fires.
                        if (reslut.ServerMsg.Success)
                        {
                            V8CallBack.CallBack(v8Context, callback, (reslut.ServerMsg.Context.ConvertToString()));
                        }
                    });
                }
                catch (Exception ex)
                {
                    // Missing arguments, and exceptions from the background post that the await
                    // rethrows, are logged here and never reach the script.
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
                return;
            };
        }

        private void DelTopFriend(JSObject jfunc)
        {
            jfunc.AddFunction("Del").Execute += async (object sender, CfrV8HandlerExecuteEventArgs args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction == true);
                    // Del reads the two ids in the same order as Set and differs only in the
                    // endpoint it posts to.
                    string myWxId = args.Arguments[0].StringValue;
                    string friendWxId = args.Arguments[1].StringValue;

                    await Task.Factory.StartNew(() =>
                    {
                        var reslut = ApiClient.Instance.Post(App.WebApiPath + "topfriend/del", new TopFriendRequestViewModel()
                        {
                            MyWxId = myWxId,
                            FriendWxId = friendWxId
                        });

                        if (reslut.ServerMsg.Success)
                        {
                            V8CallBack.CallBack(v8Context, callback, (reslut.ServerMsg.Context.ConvertToString()));
                        }
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
                return;
            };
        }
    }
}
