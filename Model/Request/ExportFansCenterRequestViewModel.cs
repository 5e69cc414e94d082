/*
 * Export request naming the WeChat ids to include and the label filter to apply. The constructor
 * creates both empty, so callers can add to them without a null check.
 */
using System.Collections.Generic;

namespace Model.Request
{

    /// <summary>
    /// 导出Excel实体
    /// </summary>
    public class ExportFansCenterRequestViewModel 
    {
        public ExportFansCenterRequestViewModel()
        {
            MyWxIds = new List<string>();
            // Starts as a new filter with default values, not null.
            labelFilter = new LabelFilterRequestViewModel();
        }
        /// <summary>
        /// 用户选择设备微信列表字符串集合
        /// </summary>
        public List<string> MyWxIds { get; set; }
        /// <summary>
        /// 标签筛选
        /// </summary>
        public LabelFilterRequestViewModel labelFilter { get; set; }

        
    }
}
