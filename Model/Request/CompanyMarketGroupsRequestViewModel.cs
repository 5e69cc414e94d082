using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// 新增分组营销请求体
    /// </summary>
    public class CompanyMarketGroupsRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 图片地址和MD5值
        /// </summary>
        public List<PicAndKey> PicId_AndKey { get; set; }

        /// <summary>
        /// 分组名
        /// </summary>
        public string MakName { get; set; }

        /// <summary>
        /// 分组备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 上传类型
        /// </summary>
        public int UploadType { get; set; }

        /// <summary>
        /// 分配规则
        /// </summary>
        public int AllocationRule { get; set; }

        /// <summary>
        /// 所有显示消息
        /// </summary>
        public int MaxShowCount { get; set; }
    }
}
