/*
 * One feed post as shown in the back office. It holds the device and account that own it, the
 * post's numeric type and content (text, images, video or an article), flags for own like,
 * visibility and review, the friend ids chosen for the post, and the friends who liked or
 * commented. The constructor starts all four lists empty, so a post with no images, likes or
 * comments comes back with empty lists. Likes and comments use the two small classes declared
 * below. Each carries the friend's id, nickname, small avatar and a numeric TimesTamp.
 */
using System.Collections.Generic;

namespace Model.Response
{
    public class SnsContentResponseViewModel
    {
        public SnsContentResponseViewModel()
        {
            // With all four lists set here, mapping code can call Add without null checks.
            // Assigning through a setter can still put null back, though.
            Images = new List<string>();
            ChooseFriends = new List<string>();
            Likelist = new List<SnsLikeResponseViewModel>();
            Commentlist=new List<SnsCommentResponseViewModel>();
        }

        /// <summary>
        /// The back-office record id, separate from SnsID, which is the post's own identifier held
        /// as a string.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 设备ID
        /// </summary>
        public string Imei { get; set; }
        /// <summary>
        /// 当前微信号
        /// </summary>
        public string MyWxId { get; set; }
        /// <summary>
        /// 当前微信头像大图
        /// </summary>
        public string MyHeadMaxImg { get; set; }
        /// <summary>
        /// 当前微信头像小图
        /// </summary>
        public string MyHeadMinImg { get; set; }
        /// <summary>
        /// 当前微信昵称
        /// </summary>
        public string MyNickName { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string ConRemark { get; set; }
        /// <summary>
        /// 朋友圈Id
        /// </summary>
        public string SnsID { get; set; }
        /// <summary>
        /// 朋友圈类型
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public long TimesTamp { get; set; }
        /// <summary>
        /// 文本内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 图片集合路径
        /// </summary>
        public List<string> Images { get; set; }
        /// <summary>
        /// 视频URL
        /// </summary>
        public string Video { get; set; }
        /// <summary>
        /// 文章标题
        /// </summary>
        public string ArticleTitle { get; set; }
        /// <summary>
        /// 文章图片
        /// </summary>
        public string ArticleImage { get; set; }
        /// <summary>
        /// 文章URL
        /// </summary>
        public string ArticleUrl { get; set; }
        /// <summary>
        /// 是否已点赞
        /// </summary>
        public bool SelfLike { get; set; }
        /// <summary>
        /// 是否公开
        /// </summary>
        public bool IsPublic { get; set; }
        /// <summary>
        /// 审核是否查看
        /// </summary>
        public bool IsSee { get; set; }
        /// <summary>
        /// 选择朋友微信Id集合
        /// </summary>
        public List<string> ChooseFriends { get; set; }
        /// <summary>
        /// 后台添加时间
        /// </summary>
        public string CreateTime { get; set; }
        /// <summary>
        /// 已点赞好友集合
        /// </summary>
        public List<SnsLikeResponseViewModel> Likelist { get; set; }
        /// <summary>
        /// 已评论好友集合
        /// </summary>
        public List<SnsCommentResponseViewModel> Commentlist { get; set; }
    }

    /// <summary>
    /// One like on a post: who liked it, their nickname and small avatar, and the TimesTamp as a
    /// long.
    /// </summary>
    public class SnsLikeResponseViewModel
    {
        public string LikeWxId { get; set; }

        public string NickName { get; set; }

        /// <summary>
        /// A long number, so it can hold values beyond the int range.
        /// </summary>
        public long TimesTamp { get; set; }

        public string FriendHeadMinImg { get; set; }
    }

    /// <summary>
    /// One comment on a post. CommentId names it, and the BeReviewed fields hold another comment's
    /// id and its author's WxId and nickname. Matching BeReviewedCommentId against CommentId links
    /// the two.
    /// </summary>
    public class SnsCommentResponseViewModel
    {
        public long TimesTamp { get; set; }

        public string CommentWxId { get; set; }

        public string NickName { get; set; }

        public string CommentId { get; set; }

        public string CommentText { get; set; }

        public string BeReviewedCommentId { get; set; }

        public string BeReviewedWxId { get; set; }

        public string BeReviewedNickName { get; set; }

        public string FriendHeadMinImg { get; set; }

        /// <summary>
        /// The comment time as text, carried alongside the numeric TimesTamp.
        /// </summary>
        public string CommentTime { get; set; }
    }
}
