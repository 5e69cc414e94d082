/*
 * The content of a feed post on its own: text, an image list, a video, and an article's title,
 * image and URL. It has no owner, likes or comments. The constructor starts Images empty, and
 * every other member stays null until it is set.
 */
using System.Collections.Generic;
using Model.Request;

namespace Model.Response
{
   public class CircleOfFriendsInfoResponseViewModel
    {
       public CircleOfFriendsInfoResponseViewModel()
       {
           // A post without pictures still returns an empty image list and not null.
           Images=new List<string>();
       }

        /// <summary>
        /// 文本
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 图片
        /// </summary>
        public List<string> Images { get; set; }
        /// <summary>
        /// 视频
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
    }
}
