using System;

namespace Model.Response
{
    /// <summary>
    /// One part of a quick message. How Context is read depends on Type, which decides whether it
    /// holds text or a file address.
    /// </summary>
    public class QuickMsgChildResponseViewModel
    {

        /// <summary>
        /// QuickMsgChildId
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 类型消息 1、文字消息 2、图片消息 3、文件消息
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// 类型标识 为1时 存文字消息 为2时存图片、文件URL地址，并存写入到pic表存图片的信息
        /// </summary>
        public string Context { get; set; }
        /// <summary>
        /// 快捷消息Id
        /// </summary>
        public int QuickMsgId { get; set; }
    }
}
