namespace Model.Request
{
    /// <summary>
    /// A shared quick-message item; QuickMsgId names the parent message, Id the item itself.
    /// </summary>
    public class PublicQuickMsgChildRequestViewModel : QuickMsgBaseRequestViewModel
    {
        public int Id { get; set; }
        public int QuickMsgId { get; set; }
    }
}
