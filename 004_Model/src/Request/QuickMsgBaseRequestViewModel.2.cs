namespace Model.Request
{
    /// <summary>
    /// One message item: Type says what Context holds, Explain is its display text.
    /// </summary>
    public class QuickMsgBaseRequestViewModel : RequestViewModelBase
    {
        public int Type { get; set; }
        public string Context { get; set; }
        public string Explain { get; set; }
    }
}
