/*
 * Request that tags a friend with a label, sending both the label id and the label name.
 */
namespace Model.Request
{
    public class FriendMarkRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 好友微信Id
        /// </summary>
        public string FriendWxId { get; set; }

        /// <summary>
        /// 标签Id
        /// </summary>
        public int LabelId { get; set; }

        public string LabelName { get; set; }
    }
}
