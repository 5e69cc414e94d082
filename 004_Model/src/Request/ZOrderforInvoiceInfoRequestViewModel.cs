namespace Model.Request
{
   /// <summary>
   /// Looks up the orders behind one invoice request by its id.
   /// </summary>
   public class ZOrderforInvoiceInfoRequestViewModel:RequestViewModelBase
   {
       public int InvoiceRequestId { get; set; }
   }
}
