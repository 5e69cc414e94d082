using Model.Enum;

namespace Model.protobuf
{
    /// <summary>
    /// A text or image part, chosen by Type.
    /// </summary>
    public class ImageTextModel
    {
        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 消息类型1文本，2图片
        /// </summary>
        public int Type { get; set; }
    }
}
