using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// 查看订单通知列表信息
    /// </summary>
    public class ZOrderMessageLookUpRequestViewModel
    {
        /// <summary>
        /// 升级信息表的自增长ID列表
        /// </summary>
        public List<int> Ids { get; set; }
    }
}
