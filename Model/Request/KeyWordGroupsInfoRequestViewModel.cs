/*
 * Request carrying a keyword group id, plus what RequestViewModelBase supplies.
 */
namespace Model.Request
{
   public class KeyWordGroupsInfoRequestViewModel:RequestViewModelBase
    {
       public int KeyWordGroupId { get; set; }
    }
}
