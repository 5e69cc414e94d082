/*
 * Changes to one user, picked by UserId: display name, phone, Pwd, and the role and group ids.
 */
namespace Model.Request
{
    public class AdminChangeCustomRequestViewModel : RequestViewModelBase
    {
        public int UserId { get; set; }

        public string UserChName { get; set; }

        public string Phone { get; set; }

        public string Pwd { get; set; }

        public int RoleId { get; set; }

        public int GroupId { get; set; }
    }
}
