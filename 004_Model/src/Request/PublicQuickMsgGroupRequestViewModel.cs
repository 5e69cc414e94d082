namespace Model.Request
{
    /// <summary>
    /// Id stays 0 when a new group is created; a non-zero Id names an existing group.
    /// </summary>
    public class PublicQuickMsgGroupRequestViewModel : RequestViewModelBase
    {
        public PublicQuickMsgGroupRequestViewModel()
        {
            // Explicit, though 0 is already the int default.
            Id = 0;
        }
        public int Id { get; set; }
        public string QuickMsgGroupName { get; set; }
    }
}
