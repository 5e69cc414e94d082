/*
 * Adds the DeviceId that a reply template is listed for and an IsSelect flag for that device to
 * the template's own data.
 */
namespace Model.Response
{
    public class ReplyTemplateDeviceResponseViewModel : ReplyTemplateResponseViewModel
    {
        public int DeviceId { get; set; }
        public bool IsSelect { get; set; }
    }
}
