/*
 * A short order row: id, order number, payment time as text and the decimal order total.
 */
namespace Model.Response
{
    public class ZOrderResponseViewModel
    {
        public int Id { get; set; }
        public string OrderNo { get; set; }

        public string PayTime { get; set; }

        public decimal OrderTotal { get; set; }

    }
}
