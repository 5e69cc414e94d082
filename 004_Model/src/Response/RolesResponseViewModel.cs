/*
 * One role row: Id, RoleName, RoleKey, an IsSystem flag held as an int, and when the role was
 * added.
 */
using System;

namespace Model.Response
{
    public class RolesResponseViewModel
    {
        public int Id { get; set; }

        public string RoleName { get; set; }

        public string RoleKey { get; set; }

        public int IsSystem { get; set; }

        public DateTime AddTime { get; set; }
    }
}
