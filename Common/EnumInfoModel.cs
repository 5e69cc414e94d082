namespace Common
{
    /// <summary>
    /// 用于向ExtJs同步枚举类值
    /// </summary>
    public class EnumInfoModel
    {
        /// <summary>
        /// 枚举值（int）
        /// </summary>
        public int Value { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Order { get; set; }
        /// <summary>
        /// 分组
        /// </summary>
        public string Group { get; set; }
        /// <summary>
        /// 属性名
        /// </summary>
        public string FieldName { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
