namespace Model.Response
{
    /// <summary>
    /// 企业二维码
    /// </summary>
    public class CompanyQrCodeResponseViewModel
    {
        /// <summary>
        /// 企业id
        /// </summary>
        public int CompanyId { get; set; }
        /// <summary>
        /// 二维码
        /// </summary>
        public string QrCodeBase64 { get; set; }

    }
}
