using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// 粉丝管理请求实体
    /// </summary>
    public class FansCenterRequestViewModel : PageRequestViewModel
    {
        /// <summary>
        /// Collections start non-null so an empty filter means no restriction on devices or labels.
        /// </summary>
        public FansCenterRequestViewModel()
        {
            // An empty list, not null, when the caller picks no device.
            MyWxIds = new List<string>();
            // Label filter defaults to an empty instance so it can be read without a null check.
            // ExtendFilter gets no default and may be null.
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

        /// <summary>
        /// 扩展字段筛选参数
        /// </summary>
        public List<ExtendRequestViewModel> ExtendFilter { get; set; }
       
    }

    /// <summary>
    /// 导出Excel实体
    /// </summary>
    public class ExportFansCenterRequestViewModel 
    {
        /// <summary>
        /// Same defaults as the paged filter; the export carries no paging and no extended-field
        /// filter.
        /// </summary>
        public ExportFansCenterRequestViewModel()
        {
            // Starts empty rather than null.
            MyWxIds = new List<string>();
            // Starts as an empty instance rather than null.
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

    /// <summary>
    /// 扩展字段筛选实体
    /// </summary>
    public class ExtendRequestViewModel
    {
        /// <summary>
        /// 扩展名称
        /// </summary>
        public string ExtendName { get; set; }

        /// <summary>
        /// 扩展值
        /// </summary>
        public string ExtendValue { get; set; }

        /// <summary>
        /// 筛选类型 1单选按钮组 2复选按钮组 3文字类型
        /// </summary>
        public int FilterType { get; set; }

        /// <summary>
        /// 公司扩展字段类型
        /// </summary>
        public int ExtendType { get; set; }
    }
}
