/*
 * Adds a CompanyId to the members inherited from PageRequestViewModel.
 */
using Model.EntityBase;

namespace Model.Request
{
   public class BlacklistManagerRequestViewModel : PageRequestViewModel
    {
        public int CompanyId { get; set; }
    }
}
