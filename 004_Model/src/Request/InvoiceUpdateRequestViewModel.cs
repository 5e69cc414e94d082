namespace Model.Request
{
    /// <summary>
    /// Same fields as InvoiceRequestViewModel plus InvoiceId, which picks the invoice to change.
    /// </summary>
    public class InvoiceUpdateRequestViewModel:RequestViewModelBase
    {
        /// <summary>
        /// Identifies the invoice being updated; the other fields hold its new values.
        /// </summary>
        public int InvoiceId { get; set; }
        public string InvoicesAreRaised { get; set; }
        public int InvoiceType { get; set; }
        public string TaxRegistration { get; set; }
        public string OpenBankName { get; set; }
        public string OpenBankNo { get; set; }
        public string RegistrationAddress { get; set; }
        public string RegistrationPhone { get; set; }

    }
}
