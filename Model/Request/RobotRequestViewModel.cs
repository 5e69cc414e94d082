/*
 * A robot-reply settings record: auto-increment Id, the ApiKey and SecretKey used to fetch robot
 * replies, and IsOpen to turn the whitelist on or off.
 */
namespace Model.Request
{
    public class RobotRequestViewModel:RequestViewModelBase
    {
        /// <summary>
        /// 自增长ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 获取机器人回复的ApiKey
        /// </summary>
        public string ApiKey { get; set; }

        /// <summary>
        /// 获取机器人回复的SecretKey
        /// </summary>
        public string SecretKey { get; set; }

        /// <summary>
        /// 是否开启白名单
        /// </summary>
        public bool IsOpen { get; set; }
    }
}
