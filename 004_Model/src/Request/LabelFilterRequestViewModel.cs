using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// Filters by labels; FilterType decides how LabelIds are combined.
    /// </summary>
    public class LabelFilterRequestViewModel
    {
        public LabelFilterRequestViewModel()
        {
            // Starts with an empty list so callers can add ids without a null check.
            LabelIds = new List<int>();
        }

        public int FilterType { get; set; }
        public List<int> LabelIds { get; set; }
    }
}
