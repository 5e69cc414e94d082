namespace Model.Request
{
   /// <summary>
   /// Replaces the message text OldContent with NewContent.
   /// </summary>
   public class MessageContentRequestViewModel:RequestViewModelBase
    {
       public string OldContent { get; set; }

       public string NewContent { get; set; }

    }
}
