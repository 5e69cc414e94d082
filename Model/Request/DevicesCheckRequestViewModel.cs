/*
 * Request holding one device identifier string on top of the shared request base.
 */
namespace Model.Request
{
    public class DevicesCheckRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// ‘IMEI’或DeviceID）
        /// </summary>
        public string DeviceIMEI { get; set; }
    }
}
