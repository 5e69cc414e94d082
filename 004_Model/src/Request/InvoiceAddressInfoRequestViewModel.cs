namespace Model.Request
{
    /// <summary>
    /// Asks for a single invoice address by its Id.
    /// </summary>
    public class InvoiceAddressInfoRequestViewModel:RequestViewModelBase
    {
        public int Id { get; set; }
    }
}
