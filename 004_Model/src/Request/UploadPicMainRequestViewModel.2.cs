namespace Model.Request
{
    /// <summary>
    /// Picture content sent as a Base64 string.
    /// </summary>
    public class UploadPicMainRequestViewModel:RequestViewModelBase
    {
        public string PicBase64 { get; set; } 
    }
}
