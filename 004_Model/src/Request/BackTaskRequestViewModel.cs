/*
 * Carries a TaskId, a device Imei and a Status value for that task on that device.
 */
namespace Model.Request
{
   public class BackTaskRequestViewModel: RequestViewModelBase
   {
        public int TaskId { get; set; }

        public string Imei { get; set; }

        public int Status { get; set; }
   }
}
