/*
 * Shapes for banned-word reports. They carry a word with its add time and hit count, one hit with
 * its account, sender, word and chat text, and a per-word usage summary whose details travel as an
 * untyped object. AddTime is a string here, not a DateTime.
 */
using System;

namespace Model.Response
{
    public class BanWordResponseViewModel
    {
        /// <summary>
        /// 主键id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 违禁词
        /// </summary>
        public string Context { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }
        /// <summary>
        /// 触发次数
        /// </summary>
        public int LabelTime { get; set; }
    }
    /// <summary>
    /// Describes a single hit of a banned word: which account and chat identity saw it, who spoke,
    /// which word matched, and the message text.
    /// </summary>
    public class BanWordDetailsResponseViewModel
    {
        /// <summary>
        /// 企业账号
        /// </summary>
        public string UserChName { get; set; }
        /// <summary>
        /// 触发企业微信id
        /// </summary>
        public string TriggerWxId { get; set; }
        /// <summary>
        /// 触发企业微信名称
        /// </summary>
        public string TriggerWxName { get; set; }
        /// <summary>
        /// 发言好友微信id
        /// </summary>
        public string SendFansWxId { get; set; }
        /// <summary>
        /// 发言好友微信名称
        /// </summary>
        public string SendFansWxName { get; set; }
        /// <summary>
        /// 触发违禁词
        /// </summary>
        public string TriggerBanWord { get; set; }
        /// <summary>
        /// 聊天内容
        /// </summary>
        public string TriggerContext { get; set; }

    }
    public class BanWordUseDetailsResponseViewModel
    {
        /// <summary>
        /// 违禁词
        /// </summary>
        public string Context { get; set; }
        /// <summary>
        /// 触发次数
        /// </summary>
        public int LabelTime { get; set; }
        /// <summary>
        /// 企业账号
        /// </summary>
        public string UserChName { get; set; }

        /// <summary>
        /// Declared as Object, so its shape depends on whatever the producer assigns. Any
        /// serializer sees only the runtime type, so consumers cannot rely on a compile-time type
        /// here.
        /// </summary>
        public Object BanWordUsedetailsInfo { get; set; }
    }
    /// <summary>
    /// Has the same three fields as BanWordUseDetailsResponseViewModel but no details object, so it
    /// nests no further.
    /// </summary>
    public class BanWordUseDetailsInfoResponseViewModel
    {
        /// <summary>
        /// 违禁词
        /// </summary>
        public string Context { get; set; }
        /// <summary>
        /// 触发次数
        /// </summary>
        public int LabelTime { get; set; }
        /// <summary>
        /// 企业账号
        /// </summary>
        public string UserChName { get; set; }

    }
}
