namespace Model.Request
{
    /// <summary>
    /// Shared quick message in the group QuickMsgGroupId.
    /// </summary>
    public class PublicQuickMsgRequestViewModel : RequestViewModelBase
    {
        public int Id { get; set; }
        public string QuickMsgName { get; set; }
        public int QuickMsgGroupId { get; set; }
    }
}
