/*
 * Carries a friend's FriendWxId together with a LabelId.
 */
namespace Model.Request
{
    public class BlacklistRequestViewModel : RequestViewModelBase
    {
        public string FriendWxId { get; set; }
        public int LabelId { get; set; }
    }
}
