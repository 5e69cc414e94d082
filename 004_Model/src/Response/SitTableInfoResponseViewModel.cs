/*
 * Seat details: the seat Id, its bound devices as a list of id and memo pairs, and the assigned
 * user's login and display names.
 */
using System.Collections.Generic;
using Model.EntityBase;

namespace Model.Response
{
    public class SitTableInfoResponseViewModel
    {
        public int Id { get; set; }

        public List<BindingDevices> BindingDevices { get; set; }

        /// <summary>
        /// Resolves to the UserInfo declared below, because types in the enclosing namespace take
        /// precedence over those brought in by using directives.
        /// </summary>
        public UserInfo UserNameInfo { get; set; }
    }

    public class BindingDevices
    {
        public int Id { get; set; }

        public string DeviceMemo { get; set; }
    }

    public class UserInfo
    {
        public string UserName { get; set; }

        public string UserChName { get; set; }
    }
}
