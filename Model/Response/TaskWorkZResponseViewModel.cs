/*
 * The same task row as TaskWorkResponseViewModel plus a State text for completion. The two classes
 * share no base, so a field added to one has to be added to the other by hand.
 */
namespace Model.Response
{
   public class TaskWorkZResponseViewModel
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
        /// 状态
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 详情列表数量
        /// </summary>
        public int DetailCount { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string AddTime { get; set; }
        /// <summary>
        /// 完成状态
        /// </summary>
        public string State { get; set; }
   }
}
