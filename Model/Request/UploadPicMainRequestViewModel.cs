namespace Model.Request
{
    /// <summary>
    /// 上传图片接口
    /// </summary>
    public class UploadPicMainRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 图片base64
        /// </summary>
        public string PicBase64 { get; set; }
    }
}
