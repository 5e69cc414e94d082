/*
 * An error report from a client, all as text: exception type, message, stack trace and a BackStr
 * string.
 */
namespace Model.Request
{
    public class ClientSystemLogRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 异常类型
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 异常信息
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 异常详细信息
        /// </summary>
        public string StackTrace { get; set; }
        /// <summary>
        /// 寄存器
        /// </summary>
        public string BackStr { get; set; }
    }
}
