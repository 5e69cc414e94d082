namespace Model.Request
{
   /// <summary>
   /// Base of paged requests; Page and Pagesize are not checked here, so zero or negative pass
   /// through.
   /// </summary>
   public class PageRequestViewModel:RequestViewModelBase
    {
       public int  Page { get; set; }

       public int Pagesize { get; set; }
    }
}
