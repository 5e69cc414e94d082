namespace Model.Request
{
    /// <summary>
    /// Pages the friends of MyWxid; Id marks the position to page from.
    /// </summary>
    public class PageFriendRequestViewModel : RequestViewModelBase
    {

        public string MyWxid { get; set; }

        public int Id { get; set; }
      
    }

}
