namespace Model.Request
{
    /// <summary>
    /// Id stays 0 for a new group.
    /// </summary>
    public class QuickMsgGroupRequestViewModel : RequestViewModelBase
    {
        public QuickMsgGroupRequestViewModel()
        {
            Id = 0;
        }
        public int Id { get; set; }
        public string QuickMsgGroupName { get; set; }
    }
}
