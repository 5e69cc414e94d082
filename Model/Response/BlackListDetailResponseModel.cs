/*
 * One blacklist entry for display: the account, when it was added as a DateTime, and the reason
 * text given for blocking.
 */
using System;

namespace Model.Response
{
    public class BlackListDetailResponseModel
    {
        /// <summary>
        /// 用户账户
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime { get; set; }
        /// <summary>
        /// 拉黑原因
        /// </summary>
        public string LableContent { get; set; }

    }
}
