/*
 * One row of a task list: an on-screen sequence number, the task id, its type text, how many
 * detail rows it has and its creation time as text. Num is separate from Id, so rows can be
 * numbered for display without touching the ids.
 */
namespace Model.Response
{
   public class TaskWorkResponseViewModel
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
   }
}
