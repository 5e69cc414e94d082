/*
 * Exposes a JavaScript object named V8Rebot to the embedded browser, with two functions that call
 * the web API for robot settings: one fetches the robot device data and one switches a robot on or
 * off. Each handler captures the caller's V8 context and its first function argument, runs the
 * blocking API call on a pool thread, and passes the server's Context value back through
 * V8CallBack only when the server reports success. Exceptions from either handler are logged, not
 * raised to the page.
 */
using CustomClient.AppData;
using Chromium.WebBrowser;
using CustomClient.Common;
using CustomClient.Utils;
using Model;
using Model.Request;
using System;
using System.Linq;
using System.Threading.Tasks;
using Common;

namespace CustomClient.JavaScriptV8.Module
{
    public class RebotModule : IV8EngineRegister
    {
        public void Register(JSObject @object)
        {
            // Both functions hang off this one child object, so page script reaches them as
            // V8Rebot.GetDeviceWithRobot and V8Rebot.Change.
            JSObject fn = @object.AddObject("V8Rebot");
            GetDeviceWithRobot(fn);
            Change(fn);
        }
        private void GetDeviceWithRobot(JSObject jfunc)
        {
            jfunc.AddFunction("GetDeviceWithRobot").Execute += async (sender, args) =>
            {
                try
                {
                    // The context is read here, on the handler's thread, before the work moves to
                    // a pool thread, so the callback can later be run against the page that made
                    // the call.
                    var v8Context = Chromium.Remote.CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    await Task.Factory.StartNew(() =>
                    {

                        ApiReceiveMsg rtn = ApiClient.Instance.Get(App.WebApiPath + "robot/get");
                        // On failure nothing is sent back, so the page callback is never invoked.
                        if (rtn.ServerMsg.Success)
                        {
                            V8CallBack.CallBack(v8Context, callback, BaseClass.ConvertToString(rtn.ServerMsg.Context));
                        }
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }

        private void Change(JSObject jfunc)
        {
            jfunc.AddFunction("Change").Execute += async (sender, args) =>
            {
                try
                {
                    var v8Context = Chromium.Remote.CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);

                    // Id and open flag are read by position, so the page must pass them first and
                    // second; the callback is found by type and can follow them.
                    int _Id = args.Arguments[0].IntValue;
                    bool _IsOpen = args.Arguments[1].BoolValue;

                    await Task.Factory.StartNew(() =>
                    {
                        ApiReceiveMsg rtn = ApiClient.Instance.Post(App.WebApiPath + "robot/change", new ChangeOpenRequestViewModel() { Id = _Id, IsOpen = _IsOpen });

                        // The log entry is saved on its own task that is not awaited, and it is
                        // written whatever the API result, so the callback does not wait for it.
                        Task.Factory.StartNew(() =>
                        {
                            string tip = _IsOpen ? "开启" : "关闭";
                            LogSaveApiHelper.SaveLog(tip + "图灵机器人", tip + "图灵机器人", tip + "图灵机器人:" + _Id);
                        });

                        if (rtn.ServerMsg.Success)
                        {
                            V8CallBack.CallBack(v8Context, callback, BaseClass.ConvertToString(rtn.ServerMsg.Context));
                        }
                    });
                }
                catch (Exception ex)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, string.Empty));
                }
            };
        }
    }
}
