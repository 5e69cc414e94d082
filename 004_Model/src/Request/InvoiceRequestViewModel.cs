namespace Model.Request
{
    /// <summary>
    /// Data for creating a new invoice; there is no Id, unlike the update request.
    /// </summary>
    public class InvoiceRequestViewModel:RequestViewModelBase
    {
        public string InvoicesAreRaised { get; set; }
        public int InvoiceType { get; set; }
        public string TaxRegistration { get; set; }
        public string OpenBankName { get; set; }
        public string OpenBankNo { get; set; }
        public string RegistrationAddress { get; set; }
        public string RegistrationPhone { get; set; }

    }
}
