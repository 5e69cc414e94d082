/*
 * Moments content pushed out: a Type code, text, an image list, a video, and an article title,
 * image and URL. These are the same content fields as TaskFriendCircleModel, without its task
 * settings.
 */
using System.Collections.Generic;

namespace Model.Push
{
    /// <summary>
    /// 推送朋友圈实体
    /// </summary>
    public class FriendCircleOutputModel
    {
        public FriendCircleOutputModel()
        {
            // Only Images is created, so a text-only push carries an empty image list while the
            // unused string fields stay null.
            Images = new List<string>();
        }

        /// <summary>
        /// 朋友圈信息类型
        /// </summary>
        public int Type { get; set; }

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
    }
}
