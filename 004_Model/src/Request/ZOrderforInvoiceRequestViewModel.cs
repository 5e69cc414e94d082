using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// Lists the order ids to put on one invoice; the list is not created here and can be null.
    /// </summary>
    public class ZOrderforInvoiceRequestViewModel : RequestViewModelBase
    {
       public List<int> OrderIds { get; set; }
    }
}
