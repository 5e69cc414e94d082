/*
 * One red-packet summary row for an account (MyWxId and nickname), with a Money total, a
 * ReceivablesCount and the UserName tied to the row.
 */
namespace Model.Response
{
    public class RedPocketStatisticsResponseViewModel
    {
        public int Id { get; set; }

        public string MyWxId { get; set; }

        public string MyNickName { get; set; }

        public decimal Money { get; set; }

        public string UserName { get; set; }

        public int ReceivablesCount { get; set; }
    }
}
