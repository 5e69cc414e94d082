namespace Model.Request
{
    /// <summary>
    /// 自定义添加请求体
    /// </summary>
    public class CompanyExtendUpdateRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 自定义ID 通过详情GetById获取[存在此参数则为修改接口]
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 扩展名
        /// </summary>
        public string ExtendName { get; set; }
        /// <summary>
        /// 类型 复选、单选、文本
        /// </summary>
        public int ExtendType { get; set; }
        /// <summary>
        /// 操作标志
        /// </summary>
        public int Flag { get; set; }
        /// <summary>
        /// 具体内容 复选、单选都为 A,B,C,D
        /// </summary>
        public string ExtendTypeValue { get; set; }
        /// <summary>
        /// 机构
        /// </summary>
        public int CompanyId { get; set; }
    }
}
