namespace Model.Request
{
    /// <summary>
    /// Robot settings; IsOpen switches replies on or off.
    /// </summary>
    public class RobotRequestViewModel:RequestViewModelBase
    {
        public int Id { get; set; }
        public string ApiKey { get; set; }
        public string SecretKey { get; set; }
        public bool IsOpen { get; set; }
    }
}
