namespace Model.Request
{
    /// <summary>
    /// Item inside the quick message QuickMsgId.
    /// </summary>
    public class QuickMsgChildRequestViewModel:QuickMsgBaseRequestViewModel
    {
        public int Id { get; set; }
        public int QuickMsgId { get; set; }      
    }
}
