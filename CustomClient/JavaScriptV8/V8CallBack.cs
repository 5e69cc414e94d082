/*
 * Delivers a string result to a JavaScript callback. It posts a task to the context's task runner,
 * and the task enters the V8 context and calls the callback with an object whose success is true
 * and whose result is the string. A null callback returns at once. Callers pass the context they
 * captured when the script call came in.
 */
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using System;

namespace CustomClient.JavaScriptV8
{
    public static class V8CallBack
    {
        public static void CallBack(CfrV8Context context, CfrV8Value callback, string result)
        {
            if (callback == null) return;
            try
            {
                // The callback's remote call context is entered around the posting, so the task is
                // created and posted against the callback's render process.
                var remote = callback.CreateRemoteCallContext();
                remote.Enter();
                var task = new CfrTask();
                task.Execute += (_, taskArgs) =>
                {
                    // We are now on the render process main(UI) thread.
                    context.Enter();
                    var successResult = CfrV8Value.CreateObject(new CfrV8Accessor());
                    successResult.SetValue("success", CfrV8Value.CreateBool(true), CfxV8PropertyAttribute.ReadOnly);
                    successResult.SetValue("result", CfrV8Value.CreateString(result), CfxV8PropertyAttribute.ReadOnly);
                    callback.ExecuteFunction(null, new CfrV8Value[] { successResult });
                    context.Exit();
                    lock (task)
                    {
                        System.Threading.Monitor.PulseAll(task);
                    }
                };
                lock (task)
                {
                    context.TaskRunner.PostTask(task);
                }
                remote.Exit();
                // Keeps the task object reachable up to this point, after it has been posted.
                GC.KeepAlive(task);
            }
            catch (Exception) { throw; }
        }
    }
}
