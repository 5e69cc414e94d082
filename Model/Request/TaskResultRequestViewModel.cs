namespace Model.Request
{
    /// <summary>
    /// 任务完成返回消息的万能model
    /// </summary>
    public class TaskResultRequestViewModel
    {
        /// <summary>
        /// 错误类型  好友验证
        /// </summary>
        public string ErrorType { get; set; }

        /// <summary>
        /// 手机IMEI
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 手机型号  iphone
        /// </summary>
        public string PhoneMode { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 任务步骤
        /// </summary>
        public string TaskStep { get; set; }

        /// <summary>
        /// task任务id
        /// </summary>
        public int TaskId { get; set; }

        /// <summary>
        /// 执行时间
        /// </summary>
        public long Timestamp { get; set; }

        /// <summary>
        /// task 任务类型
        /// </summary>
        public int TaskType { get; set; }

        /// <summary>
        /// App源码版本号
        /// </summary>
        public int VersionCode { get; set; }

        /// <summary>
        /// App版本名 0.1.1.6
        /// </summary>
        public string VersionName { get; set; }

        /// <summary>
        /// 微信Id
        /// </summary>
        public string WxId { get; set; }
    }
}
