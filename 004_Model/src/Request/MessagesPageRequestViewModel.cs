namespace Model.Request
{
   /// <summary>
   /// Same paging as MessagePageRequestViewModel, narrowed by a time range and the sQuery text.
   /// </summary>
   public class MessagesPageRequestViewModel:RequestViewModelBase
    {
       public int Id { get; set; }
       public string MywxId { get; set; }
       public string FriendwxId { get; set; }
       public string dStartTime { get; set; }
       public string dEndTime { get; set; }
       public string sQuery { get; set; }
    }
}
