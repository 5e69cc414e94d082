/*
 * Exposes a V8TaskWork object to page scripts, with GetTaskWork and GetTaskDetail functions. Each
 * handler reads its arguments and the current V8 context on the calling thread, then runs the
 * blocking ApiClient call on a thread-pool task. On success it passes the service's Context text
 * to the script callback through V8CallBack. On failure it only logs, and the callback is never
 * called.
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
    /*    任务挂机模块      */
    public class TaskWorkModule : IV8EngineRegister
    {
        /// <summary>
        /// Creates V8TaskWork on the given parent object and attaches both functions, so it must
        /// run before page scripts look for them.
        /// </summary>
        public void Register(JSObject @object)
        {
            var taskWorkClass = @object.AddObject("V8TaskWork");
            Get_TaskWork(taskWorkClass);
            Get_TaskDetail(taskWorkClass);
        }


        /// <summary>
        /// 获取 待挂的任务列表
        /// </summary>
        /// <param name="jfunc"></param>
        private void Get_TaskWork(JSObject jfunc)
        {
            jfunc.AddFunction("GetTaskWork").Execute += async (object sender, CfrV8HandlerExecuteEventArgs args) =>
            {
                try
                {
                    // The context is captured before the await so that the background task can
                    // call back into this same page context.
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    // The callback is the first function found among the arguments, wherever it
                    // stands, and is null if none is passed.
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction == true);
                    // GetTaskWork(1, 20, fn) gives Page 1 and PageSize 20; with fewer than two
                    // arguments this indexing throws and the catch logs it.
                    int Page = args.Arguments[0].IntValue;
                    int PageSize = args.Arguments[1].IntValue;

                    // The handler yields here, so the script's call returns with no value and the
                    // result arrives only through the callback.
                    await Task.Factory.StartNew(() =>
                    {
                        var reslut = ApiClient.Instance.Post(App.WebApiPath + "taskwork/get", new PageRequestViewModel()
                        {
                            Page = Page,
                            Pagesize = PageSize
                        });

                        if (!reslut.ServerMsg.Success)
                        {
                            MyLog.LogE(reslut.ServerMsg.ErrContext);
                            return;
                        }

                        V8CallBack.CallBack(v8Context, callback, reslut.ServerMsg.Context.ToString());
                    });
                }
                catch (Exception ex)
                {
                    // Exceptions thrown inside the background task also arrive here, because
                    // awaiting a faulted task rethrows its exception.
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(ex));
                }
                return;
            };
        }

        /// <summary>
        /// 获取任务详情
        /// </summary>
        /// <param name="jfunc"></param>
        private void Get_TaskDetail(JSObject jfunc)
        {
            jfunc.AddFunction("GetTaskDetail").Execute += async (object sender, CfrV8HandlerExecuteEventArgs args) =>
            {
                try
                {
                    CfrV8Context v8Context = CfrV8Context.GetCurrentContext();
                    CfrV8Value callback = args.Arguments.FirstOrDefault(p => p.IsFunction == true);
                    int taskId = args.Arguments[0].IntValue;

                    await Task.Factory.StartNew(() =>
                    {
                        // The id is placed in the query string, so GetTaskDetail(7, fn) requests
                        // taskwork/get/detail?taskId=7.
                        var reslut = ApiClient.Instance.Get(App.WebApiPath + $"taskwork/get/detail?taskId={taskId}");
                        if (!reslut.ServerMsg.Success)
                        {
                            MyLog.LogE(reslut.ServerMsg.ErrContext);
                            return;
                        }

                        V8CallBack.CallBack(v8Context, callback, reslut.ServerMsg.Context.ToString());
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
