namespace Model.Request
{
   /// <summary>
   /// Paged keyword search; KeyWord narrows the results.
   /// </summary>
   public class KeyWordRequestViewModel:PageRequestViewModel
    {
        public string KeyWord { get; set; }
    }
}
