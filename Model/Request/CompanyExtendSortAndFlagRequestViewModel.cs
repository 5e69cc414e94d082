using System.Collections.Generic;

namespace Model.Request
{
    
    /// <summary>
    /// 公司扩展字段排序
    /// </summary>
    public class CompanyExtendSortRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        ///公司扩展字段集合
        /// </summary>
        public List<CompanyExtendSort> CompanyExtendSortList { get; set; }
    }

    /// <summary>
    /// 公司扩展字段排序
    /// </summary>
    public class CompanyExtendSort
    {
        /// <summary>
        /// 公司扩展字段过滤条件Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }

    }

    /// <summary>
    /// 公司扩展字段更新
    /// </summary>
    public class CompanyExtendFlagRequestViewModel : CompanyExtendDelRequestViewModel
    {

        /// <summary>
        /// 默认低值
        /// </summary>
        public int Flag { get; set; }

    }
}
