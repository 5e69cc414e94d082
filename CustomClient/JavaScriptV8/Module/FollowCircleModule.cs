/*
 * Exposes native functions to page script under a V8FollowCircle object for a per-device
 * feed-following option. Set switches the option on or off, GetFollowFriend loads the followed
 * contacts for one device and account, and SaveFollowFriend stores a new list of them. Each
 * function reads positional arguments and the current V8 context on the calling thread, then posts
 * a request model to the web service inside a started task. The page's callback runs only when the
 * reply reports success. Errors, including bad arguments and failed requests, are logged and end
 * without a callback.
 */
using Chromium.Remote;
using Chromium.Remote.Event;
using Chromium.WebBrowser;
using Common;
using CustomClient.AppData;
using CustomClient.Common;
using CustomClient.Utils;
using Model;
using Model.Request;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CustomClient.JavaScriptV8.Module
{
    public class FollowCircleModule : IV8EngineRegister
    {
        /// <summary>
        /// 生成modle.
        /// </summary>
        public void Register(JSObject @object)
        {
            JSObject jsObject = @object.AddObject("V8FollowCircle");

            Set(jsObject);
            GetFollowFriend(jsObject);
            SaveFollowFriend(jsObject);
        }

        /// <summary> 设置投放开关 </summary>
        private void Set(JSObject jfunc)
        {
            jfunc.AddFunction("Set").Execute += async (o, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    // Arguments are positional, with the device IMEI first and the on/off flag
                    // second; a missing argument throws here and is logged by the catch below.
                    var imei = args.Arguments[0].StringValue;
                    var _IsOpen = args.Arguments[1].BoolValue;

                    await Task.Factory.StartNew(() =>
                    {
                        var tmp = ApiClient.Instance.Post(App.WebApiPath + "followcircle/set", new ChangeOpenRequestViewModel()
                        {
                            Imei = imei,
                            IsOpen = _IsOpen
                        });

                        if (tmp.ServerMsg.Success)
                        {
                            // The callback receives the Success flag converted by ConvertToString,
                            // not the server's Context; nothing is sent back when the server
                            // reports failure.
                            V8CallBack.CallBack(v8Context, callback, tmp.ServerMsg.Success.ConvertToString());
                        }
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        /// <summary> 获取当前微信投放 </summary>
        private void GetFollowFriend(JSObject jfunc)
        {
            jfunc.AddFunction("GetFollowFriend").Execute += async (o, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    var imei = args.Arguments[0].StringValue;
                    // The pair of IMEI and account id selects which followed list is returned, and
                    // SaveFollowFriend uses the same pair when storing one.
                    var myWxId = args.Arguments[1].StringValue;

                    await Task.Factory.StartNew(() =>
                    {
                        var tmp = ApiClient.Instance.Post(App.WebApiPath + "followcircle/get", new DeviceFriendsFilterRequestViewModel()
                        {
                            Imei = imei,
                            MyWxId = myWxId
                        });

                        if (tmp.ServerMsg.Success)
                        {
                            // Context reaches the page as its ToString text, and only when the
                            // server reports success.
                            V8CallBack.CallBack(v8Context, callback, tmp.ServerMsg.Context.ToString());
                        }
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }

        /// <summary> 保存投放微友 </summary>
        private void SaveFollowFriend(JSObject jfunc)
        {
            jfunc.AddFunction("SaveFollowFriend").Execute += async (o, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    var imei = args.Arguments[0].StringValue;
                    var myWxId = args.Arguments[1].StringValue;
                    // Starts as an empty list, so a missing or empty third argument still sends
                    // the save request, with no contacts in it.
                    var friendWxIdList = new List<string>();
                    // The third argument is a JSON array string of contact ids; for example,
                    // ["a","b"] becomes a two-item list.
                    var tmp = args.Arguments[2].StringValue;

                    if (!string.IsNullOrEmpty(tmp))
                    {
                        // Malformed JSON throws before any request is made and is logged below;
                        // the literal text null deserializes to a null list.
                        friendWxIdList = JsonConvert.DeserializeObject<List<string>>(tmp);
                    }

                    await Task.Factory.StartNew(() =>
                    {
                        var msg = ApiClient.Instance.Post(App.WebApiPath + "followcircle/save", new DeviceFriendsFilterRequestViewModel()
                        {
                            Imei = imei,
                            MyWxId = myWxId,
                            FriendWxIds = friendWxIdList
                        });

                        if (msg.ServerMsg.Success)
                        {
                            // As with Set, only the success flag goes back to the page, and only
                            // when the save succeeded.
                            V8CallBack.CallBack(v8Context, callback, msg.ServerMsg.Success.ConvertToString());
                        }
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
            };
        }
    }
}
