namespace Model.protobuf
{
    /// <summary>
    /// 弹窗实体
    /// </summary>
    public class AlertModel
    {

        /// <summary>
        /// 弹窗标题
        /// </summary>
        public string title { get; set; }

        /// <summary>
        /// 弹窗内容
        /// </summary>
        public string context { get; set; }
    }
}
