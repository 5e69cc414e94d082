namespace Model.Request
{
   /// <summary>
   /// Pages one chat between MywxId and FriendwxId; Id marks the position to page from.
   /// </summary>
   public class MessagePageRequestViewModel:RequestViewModelBase
    {
       public int Id { get; set; }
       public string MywxId { get; set; }
       public string FriendwxId { get; set; }      
    }
}
