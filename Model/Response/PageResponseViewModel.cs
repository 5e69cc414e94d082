using System.Collections.Generic;

namespace Model.Response
{
    /// <summary>
    /// One page of results. Items holds only the current page, while TotalItems counts across every
    /// page. Items is not initialized here and may be null.
    /// </summary>
    public class PageResponseViewModel<T>
    {
        /// <summary>
        /// 当前页码
        /// </summary>
        public int CurrentPage { get; set; }

        /// <summary>
        /// 总页码
        /// </summary>
        public int TotalPages { get; set; }

        /// <summary>
        /// 总数量
        /// </summary>
        public int TotalItems { get; set; }

        /// <summary>
        /// 详细数据
        /// </summary>
        public List<T> Items { get; set; }
    }
}
