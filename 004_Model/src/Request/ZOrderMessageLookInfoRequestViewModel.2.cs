namespace Model.Request
{
   /// <summary>
   /// One order message and its ischeck flag.
   /// </summary>
   public class ZOrderMessageLookInfoRequestViewModel
   {
       public int Id { get; set; }

       public int ischeck { get; set; }
   }
}
