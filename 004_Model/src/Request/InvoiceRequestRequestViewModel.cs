namespace Model.Request
{
    /// <summary>
    /// Paged invoice-request query; Page and Pagesize come from PageRequestViewModel.
    /// </summary>
    public class InvoiceRequestRequestViewModel:PageRequestViewModel
    {
        /// <summary>
        /// Times are carried as strings, so their format is whatever the receiver parses.
        /// </summary>
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public int State { get; set; }
        public int InvoiceStyle { get; set; }
    }
}
