namespace Model.Request
{
    /// <summary>
    /// Paged operation-log query by time range, user and action.
    /// </summary>
    public class LogRequestViewModel:PageRequestViewModel
    {
        public string dStartTime { get; set; }
        public string dEndTime { get; set; }
        public string UserName { get; set; }
        public string Action { get; set; }
    }

}
