using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// Quick message with its items; Childs starts empty, never null.
    /// </summary>
    public class QuickMsgRequestViewModel : RequestViewModelBase
    {
        public QuickMsgRequestViewModel()
        {
            Childs = new List<QuickMsgChildRequestViewModel>();
        }
        public int Id { get; set; }
        public string QuickMsgName { get; set; }
        public int QuickMsgGroupId { get; set; }
        public List<QuickMsgChildRequestViewModel> Childs { get; set; }
    }
}
