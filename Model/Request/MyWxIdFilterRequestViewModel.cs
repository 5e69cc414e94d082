/*
 * Paged request filtering by a MyWxIds string list.
 */
using System.Collections.Generic;

namespace Model.Request
{

    public class MyWxIdFilterRequestViewModel : PageRequestViewModel
    {
        public MyWxIdFilterRequestViewModel()
        {
            // Starts empty, not null, unless reassigned.
            MyWxIds = new List<string>();
        }

        public List<string> MyWxIds { get; set; }
    }
}
