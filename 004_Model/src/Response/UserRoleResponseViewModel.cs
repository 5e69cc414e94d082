/*
 * A user with display name, role name, login name, phone and the seat they are assigned to.
 */
namespace Model.Response
{
    public class UserRoleResponseViewModel
    {
        public string UserChName { get; set; }

        public string Rolename { get; set; }

        public string UserName { get; set; }

        public string Phone { get; set; }

        public string SitTableName { get; set; }
    }
}
