/*
 * The operator's login: what user/check and user/login take, and the account they answer with.
 */
namespace CustomClient.Model
{
    public class UserRequestViewModel
    {
        public string UserName { get; set; }

        public string Password { get; set; }
    }

    public class UserResponseViewModel
    {
        public string UserName { get; set; }

        /// <summary>
        /// 中文名
        /// </summary>
        public string UserChName { get; set; }

        public string HeadImg { get; set; }

        public string UserGroupName { get; set; }

        public string Phone { get; set; }

        public int CompanyId { get; set; }

        /// <summary>
        /// 本次登录的令牌
        /// </summary>
        public string Token { get; set; }

        public string ClientVersion { get; set; }
    }
}
