/*
 * One like or comment by a friend on a feed post, carried together with the post's text, article
 * image, video and image fields. IsComment tells the two kinds apart, and CommentText holds the
 * text for a comment.
 */
using System;

namespace Model.Response
{
    public class SnsCommentAndLikeResponseViewModel
    {
        public string MyWxId { get; set; }

        public string SnsID { get; set; }

        public string FriendWxId { get; set; }

        public string FriendNickName { get; set; }

        public string FriendHeadMinImg { get; set; }

        public bool IsComment { get; set; }

        public string CommentText { get; set; }

        public int Type { get; set; }

        public string Content { get; set; }

        public string ArticleImage { get; set; }

        public string Video { get; set; }

        public string ImageUrl { get; set; }

        /// <summary>
        /// The time is carried twice: TimesTamp as a long number and AddTime as ready-formatted
        /// text.
        /// </summary>
        public long TimesTamp { get; set; }

        public string AddTime { get; set; }
    }
}
