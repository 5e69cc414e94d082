/*
 * Carries a time range as two strings, dStartTime and dEndTime, which must be parsed before use as
 * dates.
 */
namespace Model.Request
{
    public class WXCrowdActivitysRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public string dStartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string dEndTime { get; set; }
    }
}
