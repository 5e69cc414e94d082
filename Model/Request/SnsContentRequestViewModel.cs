/*
 * Models a batch of moments posts reported for one account. SnsContentRequestViewModel names the
 * device (Imei) and account (MyWxId), carries a DelayLike flag and holds the posts. Each
 * SnsContentItemRequestViewModel carries owner, id, type code, timestamp, text, media and article
 * fields and visibility settings. It also holds its own like and comment lists, built from
 * SnsLikeRequestViewModel and SnsCommentRequestViewModel. A comment that answers another comment
 * fills the three BeReviewed fields, and a top-level comment leaves them unset.
 */
using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// 更新朋友圈内容请求参数
    /// </summary>
    public class SnsContentRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// Only MySnsList is created here; Imei and MyWxId stay null and DelayLike stays false
        /// until assigned.
        /// </summary>
        public SnsContentRequestViewModel()
        {
            // An empty list lets a report with no posts arrive as zero items rather than null, so
            // callers can iterate it directly.
            MySnsList = new List<SnsContentItemRequestViewModel>();
        }

        /// <summary>
        /// 注册用户设备Imei
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 登陆用户微信Id
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 延迟点赞
        /// </summary>
        public bool DelayLike { get; set; }

        /// <summary>
        /// 朋友圈列表
        /// </summary>
        public List<SnsContentItemRequestViewModel> MySnsList { get; set; }
    }

    /// <summary>
    /// 更新朋友圈内容请求参数
    /// </summary>
    public class SnsContentItemRequestViewModel
    {
        /// <summary>
        /// ChooseFriends, Likelist and Commentlist start as empty lists, so likes, comments and
        /// visible-friend ids can be appended without null checks. Images is not initialised and
        /// stays null until assigned, so code reading it must allow for null.
        /// </summary>
        public SnsContentItemRequestViewModel()
        {
            ChooseFriends = new List<string>();
            // Each like repeats the post's SnsID alongside the liker's id, nickname and timestamp,
            // so a like can be matched to its post even when handled apart from the item.
            Likelist = new List<SnsLikeRequestViewModel>();
            // The comments sit in one flat list; replies are linked to their parent through
            // BeReviewedCommentId, not by nesting.
            Commentlist = new List<SnsCommentRequestViewModel>();
        }

        /// <summary>
        /// 昵称
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// Sns拥有者微信Id
        /// </summary>
        public string SnsWxId { get; set; }

        /// <summary>
        /// 朋友圈ID
        /// </summary>
        public string SnsID { get; set; }

        /// <summary>
        /// 朋友圈实时信息类型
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
        ///图片集合
        /// </summary>
        public List<string> Images { get; set; }

        /// <summary>
        /// 视频地址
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
        /// 文章Url
        /// </summary>
        public string ArticleUrl { get; set; }

        /// <summary>
        /// 朋友圈好友 是否点赞
        /// 0 是，可能是 取消赞，朋友圈好友点赞时，评论区时间显示几十分钟以前，需要传入取消赞标记
        /// </summary>
        public bool SelfLike { get; set; }

        /// <summary>
        /// 是否公开
        /// </summary>
        public bool IsPublic { get; set; }

        /// <summary>
        /// 是否已经查看
        /// </summary>
        public bool IsSee { get; set; }

        /// <summary>
        /// 可见类型
        /// </summary>
        public int LookUpType { get; set; }

        /// <summary>
        /// 好友列表
        /// </summary>
        public List<string> ChooseFriends { get; set; }

        /// <summary>
        /// 点赞集合
        /// </summary>
        public List<SnsLikeRequestViewModel> Likelist { get; set; }

        /// <summary>
        /// 评论集合
        /// </summary>
        public List<SnsCommentRequestViewModel> Commentlist { get; set; }
    }

    /// <summary>
    /// 点赞模型
    /// </summary>
    public class SnsLikeRequestViewModel
    {

        /// <summary>
        /// 朋友圈ID
        /// </summary>
        public string SnsID { get; set; }

        /// <summary>
        /// 点赞人Id
        /// </summary>
        public string WxId { get; set; }

        /// <summary>
        /// 点赞人昵称
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// 点赞时间戳
        /// </summary>
        public long TimesTamp { get; set; }
    }

    /// <summary>
    /// 评论模型
    /// </summary>
    public class SnsCommentRequestViewModel
    {
        /// <summary>
        /// 评论时间
        /// </summary>
        public long TimesTamp { get; set; }

        /// <summary>
        /// 评论人微信Id
        /// </summary>
        public string WxId { get; set; }

        /// <summary>
        /// 评论人微信昵称
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// 评论ID
        /// </summary>
        public string CommentId { get; set; }

        /// <summary>
        /// 评论内容
        /// </summary>
        public string CommentText { get; set; }

        /// <summary>
        /// 被回复评论ID
        /// </summary>
        public string BeReviewedCommentId { get; set; }

        /// <summary>
        /// 被回复人的微信ID
        /// </summary>
        public string BeReviewedWxId { get; set; }

        /// <summary>
        /// 被回复人的微信昵称
        /// </summary>
        public string BeReviewedNickName { get; set; }
    }
}
