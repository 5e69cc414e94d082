namespace Model.Request
{
    /// <summary>
    /// IsCheck is an int flag rather than a bool.
    /// </summary>
    public class ZOrderMessageIsCheckRequestViewModel
    {
        public int IsCheck { get; set; }
    }
}
