/*
 * Praise request for the MyWxs list, which starts empty, with a PraiseCount and a MinTime–MaxTime
 * pair of integers.
 */
using System.Collections.Generic;

namespace Model.Request
{
    public class PraiseRequestViewModel : RequestViewModelBase
    {
        public PraiseRequestViewModel()
        {
            MyWxs = new List<MyWxRequestViewModel>();
        }
        public List<MyWxRequestViewModel> MyWxs { get; set; }
        public int PraiseCount { get; set; }
        public int MinTime { get; set; }
        public int MaxTime { get; set; }
    }
}
