using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// Marks the listed order messages as looked at.
    /// </summary>
    public class ZOrderMessageLookUpRequestViewModel
    {
        public List<int> Ids { get; set; }
    }
}
