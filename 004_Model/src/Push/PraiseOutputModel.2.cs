using Model.Enum;

namespace Model.Push
{
    /// <summary>
    /// 点赞核心实体
    /// </summary>
    public class PraiseOutputModel
    {
        /// <summary>
        /// 点赞数量
        /// </summary>
        public int PraiseCount { get; set; }

        /// <summary>
        /// 是否有评论
        /// </summary>
        public bool HasContent { get; set; }

        /// <summary>
        /// 评论内容，仅限文本，其他类型可能为空
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 是否有赞
        /// </summary>
        public bool HasPraise { get; set; }
    }
}
