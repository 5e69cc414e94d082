/*
 * Reply template response with a device id and an IsSelect flag added, for listing templates
 * against one device.
 */
namespace Model.Response
{
    public class ReplyTemplateDeviceResponseViewModel: ReplyTemplateResponseViewModel
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        public int DeviceId { get; set; }

        /// <summary>
        /// 设备是否启用
        /// </summary>
        public bool IsSelect { get; set; }
    }
}
