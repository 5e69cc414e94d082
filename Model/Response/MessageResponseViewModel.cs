using System;

namespace Model.Response
{
    /// <summary>
    /// One message of a chat's history.
    /// </summary>
    public class MessageResponseViewModel : MessageDetailResponseViewModel
    {
        /// <summary>
        /// 消息Id，分页时取更早的消息
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 消息方向 1发送 2接收
        /// </summary>
        public int Pos { get; set; }

        public DateTime AddTime { get; set; }
    }
}
