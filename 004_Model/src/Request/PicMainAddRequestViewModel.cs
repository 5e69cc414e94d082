namespace Model.Request
{
    /// <summary>
    /// Registers an uploaded picture by its URL and display name.
    /// </summary>
    public class PicMainAddRequestViewModel:RequestViewModelBase
    {
     public string PicUrl { get; set; }
        public string PicName { get; set; }
    }
}
