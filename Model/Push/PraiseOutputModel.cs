namespace Model.Push
{
    /// <summary>
    /// 点赞推送model
    /// </summary>
    public class PraiseOutputModel
    {
        /// <summary>
        /// 点赞总量
        /// </summary>
        public int PraiseCount { get; set; }

        /// <summary>
        /// 是否包含content
        /// </summary>
        public bool HasContent { get; set; }

        /// <summary>
        /// 发送的具体内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 是否有点赞权限
        /// </summary>
        public bool HasPraise { get; set; }
    }
}
