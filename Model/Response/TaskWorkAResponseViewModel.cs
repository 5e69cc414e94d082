/*
 * A fuller task row. Beyond the fields of TaskWorkZResponseViewModel, it carries a string TaskId
 * next to the numeric Id, the data source's size in DataCount and its type text in SourceTypeText,
 * and DateExpect for the expected end. DateExpect is a double and not a DateTime, so any code that
 * shows it must know how the number was produced. This class also shares no base with the other
 * task rows, so common fields are kept in step by hand.
 */
namespace Model.Response
{
   public class TaskWorkAResponseViewModel
   {
        /// <summary>
        /// 序号
        /// </summary>
        public int Num { get; set; }
        /// <summary>
        /// 任务ID
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 任务ID
        /// </summary>
        public string TaskId { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 详情列表数量
        /// </summary>
        public int DetailCount { get; set; }
        /// <summary>
        /// 数据源数量
        /// </summary>
        public int DataCount { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string AddTime { get; set; }
        /// <summary>
        /// 预期结束时间
        /// </summary>
        public double DateExpect { get; set; }
        /// <summary>
        /// 完成状态
        /// </summary>
        public string State { get; set; }
        /// <summary>
        /// 数据源
        /// </summary>
        public string SourceTypeText { get; set; }
   }
}
