namespace Model.Request
{
    /// <summary>
    /// 拆红包返回
    /// </summary>
    public class SendRedpocketBackRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 注册用户设备Imei
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// 领取内容
        /// </summary>
        public string Context { get; set; }

        /// <summary>
        /// 消息guid
        /// </summary>
        public string MessageId { get; set; }

        /// <summary>
        ///状态 (发送状态 1失败 接受状态 1遍历完成未领取 2运气王 圈子上首次领取成功 3 运气王 圈子上再领取成功 4 手慢了 开挂自己上首次领取成功 5 开挂自己 或者路过自己可领取 ) 
        /// </summary>
        public int Status { get; set; }
    }
}
