using System;

namespace Model.Request
{
    /// <summary>
    /// 日志记录实体
    /// </summary>
    public class ClientSystemLogRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 选择类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 消息记录
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 发送方法
        /// </summary>
        public string StackTrace { get; set; }

        /// <summary>
        /// 返回结果
        /// </summary>
        public string BackStr { get; set; }
    }
}
