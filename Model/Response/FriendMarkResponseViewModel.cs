/*
 * Links one friend, by FriendWxId, to one label by LabelId and LabelName. A friend with several
 * labels appears as several of these entries.
 */
namespace Model.Response
{
    public class FriendMarkResponseViewModel
    {
        public int Id { get; set; }

        /// <summary>
        /// 微信账号
        /// </summary>
        public string FriendWxId { get; set; }

        /// <summary>
        /// 标签Id
        /// </summary>
        public int LabelId { get; set; }

        /// <summary>
        /// 标签名称
        /// </summary>
        public string LabelName { get; set; }
    }
}
