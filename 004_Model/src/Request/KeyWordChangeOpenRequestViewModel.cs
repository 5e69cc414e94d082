namespace Model.Request
{
   /// <summary>
   /// Adds IsOnline to the open or close switch inherited from ChangeOpenRequestViewModel.
   /// </summary>
   public class KeyWordChangeOpenRequestViewModel:ChangeOpenRequestViewModel
    {
       public bool IsOnline { get; set; }
    }
}
