/*
 * Names one friend by FriendWxId within a CompanyId.
 */
namespace Model.Request
{
    public class BlackDetailManagerRequestViewModel
    {
        public int CompanyId { get; set; }
        public string FriendWxId { get; set; }
    }
}
