/*
 * A query body with a time range given as the strings dStartTime and dEndTime, which must be
 * parsed before use as dates, plus a numeric Type.
 */
namespace Model.Request
{
    public class CircleOfFriendsRequestViewModel:RequestViewModelBase
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public string dStartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string dEndTime { get; set; }

        /// <summary>
        /// 朋友圈类型
        /// </summary>
        public int Type { get; set; }
    }
}
