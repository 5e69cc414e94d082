using System;

namespace Model.Response
{
    /// <summary>
    /// 订单发票信息实体
    /// </summary>
    public  class ZOrderMessageResponseViewModel
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        public string Device { get; set; }
        /// <summary>
        /// 发布用户
        /// </summary>
        public string PublicUser { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string Context { get; set; }
        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime PublicTime { get; set; }
        /// <summary>
        /// 是否读取
        /// </summary>
        public bool IsRead { get; set; }
    }
}
