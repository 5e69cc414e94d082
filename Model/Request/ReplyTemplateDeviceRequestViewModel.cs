/*
 * Request pairing a device id (DeivceId) with a ReplyTemplateGroupsId; both ints default to 0 if
 * unset.
 */
namespace Model.Request
{
    public class ReplyTemplateDeviceRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        public int DeivceId { get; set; }

        /// <summary>
        /// 素材市场ID
        /// </summary>
        public int ReplyTemplateGroupsId { get; set; }
    }
}
