namespace CustomClient.Common
{
    public static class Enums
    {
        /// <summary>
        /// 微信消息类型
        /// </summary>
        public enum MessageType
        {
            MM_TYPE_TEXT = 1,
            MM_TYPE_SYSNOTICE = 9999,
            MM_TYPE_SYS = 10000
        }
    }
}

namespace CustomClient.Common.BusinessType
{
    /// <summary>
    /// 朋友圈类型
    /// </summary>
    public enum FriendCircleType
    {
        文字朋友圈 = 1,
        图片朋友圈 = 2,
        视频朋友圈 = 3,
        文章朋友圈 = 4
    }
}
