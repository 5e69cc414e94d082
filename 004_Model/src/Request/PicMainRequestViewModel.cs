using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// Carries a list of picture ids for a single operation.
    /// </summary>
    public class PicMainRequestViewModel:RequestViewModelBase
    {
        public List<string> PicIdList { get; set; } 
    }
}
