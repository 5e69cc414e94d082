namespace Model.Request
{
    /// <summary>
    /// Pins or unpins the chat between MyWxId and FriendWxId.
    /// </summary>
    public class TopFriendRequestViewModel:RequestViewModelBase
    {
        public string MyWxId { get; set; }
        public string FriendWxId { get; set; }
    }
}
