using System;

namespace CustomClient.Utils
{
    public static class ErrorUtils
    {
        /// <summary>
        /// 异常的日志文本：说明、类型、消息和堆栈
        /// </summary>
        public static string GetExceptionMsg(Exception ex, string backStr = "")
        {
            return $"{backStr}【异常类型】{ex.GetType().Name}【异常信息】{ex.Message}【堆栈调用】{ex.StackTrace}";
        }
    }
}
