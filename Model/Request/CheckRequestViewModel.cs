/*
 * Names one account to check by device IMEI, account id and nickname, plus TargetCount, the total
 * friend count at the moment the check starts.
 */
namespace Model.Request
{
    public class CheckRequestViewModel : RequestViewModelBase
    {

        /// <summary>
        /// 设备Imei
        /// </summary>
        public string DeviceIMEI { get; set; }

        /// <summary>
        /// 导入微信Id
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 微信昵称
        /// </summary>
        public string MyNickName { get; set; }

        /// <summary>
        /// 开始检测时的总好友数
        /// </summary>
        public int TargetCount { get; set; }
    }
}
