/*
 * Same two members as BlackDetailManagerRequestViewModel but declared separately, so changing one
 * does not change the other.
 */
namespace Model.Request
{
    public class BlackDeleteManagerRequestViewModel
    {
        public int CompanyId { get; set; }
        public string FriendWxId { get; set; }
    }
}
