using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// 公司扩展字段
    /// </summary>
    public class CompanyExtendRequestViewModel : RequestViewModelBase
    {

        /// <summary>
        /// 扩展名称
        /// </summary>
        public string ExtendName { get; set; }

        /// <summary>
        /// 扩展类型
        /// </summary>
        public int ExtendType { get; set; }

        /// <summary>
        /// 复选按钮，单选按钮类型
        /// </summary>
        public string ExtendTypeValue { get; set; }

        /// <summary>
        /// 扩展字段过滤条件
        /// </summary>
        public int Flag { get; set; }

    }

    /// <summary>
    /// 公司扩展字段更新
    /// </summary>
    public class CompanyExtendUpdateRequestViewModel : RequestViewModelBase
    {

        /// <summary>
        ///  公司扩展字段过滤条件Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 扩展名称
        /// </summary>
        public string ExtendName { get; set; }

        /// <summary>
        /// 扩展类型
        /// </summary>
        public int ExtendType { get; set; }

        /// <summary>
        /// 扩展字段过滤条件
        /// </summary>
        public int Flag { get; set; }
        /// <summary>
        /// 复选按钮，单选按钮类型
        /// </summary>
        public string ExtendTypeValue { get; set; }

    }

    /// <summary>
    /// 公司扩展字段删除
    /// </summary>
    public class CompanyExtendDelRequestViewModel : RequestViewModelBase
    {

        /// <summary>
        /// 公司扩展字段过滤条件Id
        /// </summary>
        public int Id { get; set; }

    }
    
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
