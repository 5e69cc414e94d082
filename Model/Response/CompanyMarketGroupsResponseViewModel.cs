/*
 * One marketing QR-code campaign as listed: its id, its media type, its name, and its QR code as a
 * Base64 string.
 */
namespace Model.Response
{
    public class CompanyMarketGroupsResponseViewModel
    {
        /// <summary>
        /// 主键id
        /// </summary>
        public int Id { get; set; }
        public int UploadType { get; set; }

        public string MakName { get; set; }

        public string QrCodeBase64 { get; set; }
    }
}
