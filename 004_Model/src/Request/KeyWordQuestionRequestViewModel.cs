namespace Model.Request
{
    /// <summary>
    /// Sends a question text together with the IMEI of the device it concerns.
    /// </summary>
    public class KeyWordQuestionRequestViewModel :RequestViewModelBase
    {
        public string Question { get; set; }
        public string Imei { get; set; }
    }
}
