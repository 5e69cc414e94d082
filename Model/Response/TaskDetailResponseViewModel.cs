/*
 * One device's entry in a task's detail list: the device id and memo, the account's WxId, nickname
 * and alias, and when the task began on it.
 */
using System;

namespace Model.Response
{
   /// <summary>
   /// BeginTime is a nullable DateTime, so an entry that has no start yet holds null and not a
   /// default date. Check HasValue before reading it.
   /// </summary>
   public class TaskDetailResponseViewModel
   {
        /// <summary>
        /// 手机编号
        /// </summary>
        public string DeviceId { get; set; }
        /// <summary>
        /// 手机名称
        /// </summary>
        public string DeviceMemo { get; set; }
        /// <summary>
        /// 微信账号
        /// </summary>
        public string WxId { get; set; }
        /// <summary>
        /// 昵称
        /// </summary>
        public string MyNickName { get; set; }
        /// <summary>
        /// 微信号
        /// </summary>
        public string MyAlias { get; set; }
        /// <summary>
        /// 任务执行时间
        /// </summary>
        public DateTime? BeginTime { get; set; }
    }
}
