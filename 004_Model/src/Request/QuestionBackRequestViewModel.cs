namespace Model.Request
{
   /// <summary>
   /// User feedback with a way to reach the sender.
   /// </summary>
   public class QuestionBackRequestViewModel:RequestViewModelBase
    {
       public string Content { get; set; }
       public string ContactName { get; set; }
       public string ContactPhone { get; set; }
    }
}
