/*
 * One red-packet record between an account (MyWxId) and a friend (FriendWxId), with the friend's
 * nickname and avatar, a Type string and the Money amount.
 */
namespace Model.Response
{
    public class RedReconciliationResponseViewModel
    {
        public int Id { get; set; }

        public string MyWxId { get; set; }

        public string MyNickName { get; set; }

        public string FriendWxId { get; set; }

        public string FriendNickName { get; set; }

        public string FriendHeadMaxImg { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// A decimal keeps currency amounts exact, with no binary rounding.
        /// </summary>
        public decimal Money { get; set; }

        public string UserName { get; set; }
    }
}
