/*
 * Kind of a chat message. The codes are the ones the script modules send: a quick-message child's
 * Type goes out as a ContentType unchanged, and 1 is an image, 2 audio, 3 a video.
 */
namespace Model.Enum
{
    public enum ContentType
    {
        Text = 0,
        PNG = 1,
        AMR = 2,
        Mp4 = 3,
        /// <summary>
        /// 群聊文本，带@成员
        /// </summary>
        SgsText = 4,
        File = 5,
        Link = 6,
        /// <summary>
        /// 图文消息中的文本
        /// </summary>
        Text_File = 7
    }
}
