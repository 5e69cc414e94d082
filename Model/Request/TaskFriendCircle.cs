/*
 * A moments-post task: TaskFriendCircleRequestViewModel wraps one TaskFriendCircleModel under
 * TaskBase's taskid. The model carries a type code, text, an image list, video and article fields,
 * and a watermark flag. It also holds visibility settings (LookUpType with LookFriendWxIdList), a
 * SelfComment string and a Remind string. Its content fields match FriendCircleOutputModel's, plus
 * these task-only settings.
 */
using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// 任务-朋友圈任务
    /// </summary>
    public class TaskFriendCircleRequestViewModel : TaskBase
    {
        /// <summary>
        /// 任务明细实体
        /// </summary>
        public TaskFriendCircleModel TaskContent { get; set; }
    }

    /// <summary>
    /// 朋友圈任务明细
    /// </summary>
    public class TaskFriendCircleModel
    {
        /// <summary>
        /// Both lists are created here, so a text-only post leaves Images and LookFriendWxIdList
        /// empty rather than null.
        /// </summary>
        public TaskFriendCircleModel()
        {
            Images = new List<string>();
            LookFriendWxIdList = new List<string>();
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

        /// <summary>
        /// 添加水印
        /// </summary>
        public bool AddWatermark { get; set; }

        /// <summary>
        /// 可见类型
        /// </summary>
        public int LookUpType { get; set; }

        /// <summary>
        /// 选中可见好友
        /// </summary>
        public List<string> LookFriendWxIdList { get; set; }

        /// <summary>
        /// 自己评论
        /// </summary>
        public string SelfComment { get; set; }

        /// <summary>
        /// 提醒好友
        /// </summary>
        public string Remind { get; set; }
    }
}
