/*
 * One page of results of any item type, with the page number and the page and item totals.
 */
using System.Collections.Generic;

namespace Model.Response
{
    public class PageResponseViewModel<T>
    {
        public int CurrentPage { get; set; }
        public int TotalPages { get; set; }

        public int TotalItems { get; set; }

        public List<T> Items { get; set; }
    }
}
