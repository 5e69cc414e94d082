namespace Model.Request
{
    /// <summary>
    /// Time range given as strings; the format depends on the receiver.
    /// </summary>
    public class ZOrderRequestViewModel
    {
        public string dStartTime { get; set; }
        public string dEndTime { get; set; }
    }
}
