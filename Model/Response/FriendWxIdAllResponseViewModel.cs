/*
 * One friend WxId, carried as a single-field response row.
 */
namespace Model.Response
{
    public class FriendWxIdAllResponseViewModel
    {
        public string FriendWxId { get; set; }
    }
}
