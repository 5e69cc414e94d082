/*
 * Shapes for blacklist management. They carry a reason label by id, one blocking event with its
 * account, time and reason, and a per-contact summary that counts blocks and holds its details as
 * an untyped object.
 */
using System;

namespace Model.Response
{
    public class BlacklistLabelResponseViewModel
    {
        public int Id { get; set; }


        public string LabelContent { get; set; }
    }
    public class BlackDetailListManagerResponseViewModel
    {
        /// <summary>
        /// 用户账户
        /// </summary>
        public string userchname { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime { get; set; }
        /// <summary>
        /// 拉黑原因
        /// </summary>
        public string LabelContent { get; set; }
    }
    /// <summary>
    /// BlacklistInfo is declared as Object, so its shape depends on what the producer assigns.
    /// BlackCount is a separate stored number and is not derived from it.
    /// </summary>
    public class BlacklistManagerResponseViewModel
    {

        /// <summary>
        /// 企业微信账号
        /// </summary>
        public string FriendWxId { get; set; }



        /// <summary>
        /// 企业微信名称
        /// </summary>
        public string FriendNickName { get; set; }
        /// <summary>
        /// 被拉黑次数
        /// </summary>
        public int BlackCount { get; set; }

        /// <summary>
        /// 拉黑详情
        /// </summary>
        public Object BlacklistInfo { get; set; }
    }
}
