namespace Model.Request
{
    /// <summary>
    /// A client-side log entry: the action plus a name and value describing it.
    /// </summary>
    public class PCLogRequestViewModel : RequestViewModelBase
    {
        public string Action { get; set; }
        public string ActionName { get; set; }
        public string ActionValue { get; set; }
    }
}
