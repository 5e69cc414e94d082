/*
 * Protobuf-net contract for the content of one chat message. Besides the text and type, it carries
 * link previews, the source name, image and times for shared articles, and the file name, size and
 * kind. Members keep fixed tags 1 to 12, so existing data reads back correctly only if no tag is
 * renumbered or reused.
 */
using ProtoBuf;
using System;

namespace Model.Response
{
    /// <summary>
    /// SourceTime is a DateTime, which protobuf-net writes in its own encoding, while
    /// SourceShowTime holds a preformatted string, and both can be set at once. FileSize is an int,
    /// so sizes above about 2 GB do not fit.
    /// </summary>
    [ProtoContract]
    public class MessageDetailResponseViewModel
    {
        /// <summary>
        /// 微信第三方生成的消息内容
        /// </summary>
        [ProtoMember(1)]
        public string Context { get; set; }

        /// <summary>
        /// 消息类型 
        /// </summary>
        [ProtoMember(2)]
        public int Type { get; set; }




        /****************************************企业特殊类型****************************************/

        /// <summary>
        /// 图片类型消息的图片封面图Base64
        /// </summary>
        [ProtoMember(3)]
        public string LinkImg { get; set; }

        /// <summary>
        /// 链接预览的标题
        /// </summary>
        [ProtoMember(4)]
        public string LinkTitle { get; set; }

        /// <summary>
        /// 链接预览的链接
        /// </summary>
        [ProtoMember(5)]
        public string LinkUrl { get; set; }

        /// <summary>
        /// 来自的公众号或者小程序的名称
        /// </summary>
        [ProtoMember(6)]
        public string SourceName { get; set; }

        /// <summary>
        /// 来源发送的时间
        /// </summary>
        [ProtoMember(7)]
        public DateTime SourceTime { get; set; }

        /// <summary>
        /// 文件类型 4红包 6文件
        /// </summary>
        [ProtoMember(8)]
        public int FileType { get; set; }

        /// <summary>
        /// 文件名称
        /// </summary>
        [ProtoMember(9)]
        public string FileName { get; set; }

        /// <summary>
        /// 文件大小
        /// </summary>
        [ProtoMember(10)]
        public int FileSize { get; set; }

        /// <summary>
        /// 来自公众号 小图地址
        /// </summary>
        [ProtoMember(11)]
        public string SourceImg { get; set; }

        /// <summary>
        /// 来自公众号 发送时间
        /// </summary>
        [ProtoMember(12)]
        public string SourceShowTime { get; set; }
    }


}
