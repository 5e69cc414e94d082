/*
 * Carries a WxId and a date held as the string Time, which must be parsed before use.
 */
namespace Model.Request
{
    public class WXActivitysRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 微信Id
        /// </summary>
        public string WxId { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        public string Time { get; set; }
    }
}
