using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// New order of items under QuickMsgId, given as ids in their display order.
    /// </summary>
    public class PublicQuickMsgChildSortRequestViewModel : RequestViewModelBase
    {
        public int QuickMsgId { get; set; }
        public List<int> Ids { get; set; }
    }
}
