/*
 * Holds a mobile number together with an old and a new password.
 */
namespace Model.Request
{
    public class MobilePwdRequestViewModel : RequestViewModelBase
    {
        public string Mobile { get; set; }

        public string OldPassword { get; set; }

        public string Password { get; set; }
    }
}
