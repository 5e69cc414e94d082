/*
 * Carries a device Imei, a row Id and the IsOpen value to set.
 */
namespace Model.Request
{
    public class ChangeOpenRequestViewModel : RequestViewModelBase
    {
        public string Imei { get; set; }

        public int Id { get; set; }

        public bool IsOpen { get; set; }

    }
}
