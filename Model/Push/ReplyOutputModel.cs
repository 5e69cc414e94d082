namespace Model.Push
{
    /// <summary>
    /// 回复推送对象
    /// </summary>
    public class ReplyOutputModel
    {
        /// <summary>
        /// 是否开启机器人模型
        /// </summary>
        public bool IsOpen { get; set; }

        /// <summary>
        /// 回复Id 暂定
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 回复的内容
        /// </summary>
        public string Content { get; set; }
    }
}
