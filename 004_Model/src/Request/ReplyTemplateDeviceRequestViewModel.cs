/*
 * Carries a device's integer id and a reply-template group's id, pairing the two in a single
 * request.
 */
namespace Model.Request
{
    public class ReplyTemplateDeviceRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 设备Id
        /// </summary>
        public int DeivceId { get; set; }


        /// <summary>
        /// 回复模板组Id
        /// </summary>
        public int ReplyTemplateGroupsId { get; set; }
    }
}
