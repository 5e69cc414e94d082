namespace Model.Request
{
    /// <summary>
    /// Update request for a stored invoice address, identified by Id.
    /// </summary>
    public class InvoiceAddressUpdateRequestViewModel:RequestViewModelBase
    {
        public int Id { get; set; }
        /// <summary>
        /// Kept as an int flag rather than a bool, so any non-zero value is passed through
        /// unchanged.
        /// </summary>
        public int IsDefault { get; set; }
        public string Consignee { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }

        public string PostalCode { get; set; }
    }
}
