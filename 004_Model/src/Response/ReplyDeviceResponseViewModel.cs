/*
 * One device row for reply settings: the device Imei and memo, the account nickname, the
 * IsOpenReply switch and the name of the template in use.
 */
namespace Model.Response
{
    public class ReplyDeviceResponseViewModel
    {
        public int Id { get; set; }

        public string Imei { get; set; }

        public string DeviceMemo { get; set; }

        public string MyNickName { get; set; }

        public bool IsOpenReply { get; set; }

        public string ReplyTemplateName { get; set; }
    }
}
