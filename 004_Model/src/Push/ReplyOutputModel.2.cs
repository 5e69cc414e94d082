using Model.Enum;

namespace Model.Push
{
    /// <summary>
    /// 素材市场核心实体
    /// </summary>
    public class ReplyOutputModel
    {
        /// <summary>
        /// 消息类型
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 消息框内容
        /// </summary>
        public string Content { get; set; }
    }
}
