using Model;
using Model.Request;

namespace Model.Response
{
    /// <summary>
    /// 机器人返回实体
    /// </summary>
    public class RobotResponseViewModel
    {
        /// <summary>
        /// 机器人Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// ApiKey
        /// </summary>
        public string ApiKey { get; set; }

        /// <summary>
        /// SecretKey
        /// </summary>
        public string SecretKey { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsOpen { get; set; }
    }

    /// <summary>
    /// Request body sent to the chat robot service. Property names are lowercase so they match that
    /// service's JSON field names exactly.
    /// </summary>
    public class RobotResponse : RequestViewModelBase
    {
        /// <summary>
        /// 输入类型
        /// </summary>
        public int reqType { get; set; }

        /// <summary>
        /// 输入信息
        /// </summary>
        public perception perception { get; set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        public userInfo userInfo { get; set; }
    }

    /// <summary>
    /// What the user said, given as text or an image address plus optional location details.
    /// </summary>
    public class perception
    {
        /// <summary>
        /// Text input; left null when an image is sent instead.
        /// </summary>
        public inputText inputText { get; set; }

        /// <summary>
        /// Image input, given as an address.
        /// </summary>
        public inputImage inputImage { get; set; }

        /// <summary>
        /// Optional location of the sender.
        /// </summary>
        public selfInfo selfInfo { get; set; }
    }

    /// <summary>
    /// Wrapper needed by the service's nested JSON shape.
    /// </summary>
    public class inputText
    {
        public string text { set; get; }
    }
    /// <summary>
    /// Wrapper holding an image address.
    /// </summary>
    public class inputImage
    {
        public string url { set; get; }
    }

    /// <summary>
    /// Sender details; only location is sent.
    /// </summary>
    public class selfInfo
    {
        public location location { set; get; }
    }

    /// <summary>
    /// Location given as free-text city, province and street.
    /// </summary>
    public class location
    {
        public string city { set; get; }

        public string province { set; get; }

        public string street { set; get; }
    }

    /// <summary>
    /// Identifies the caller to the robot service by api key and a per-user id.
    /// </summary>
    public class userInfo
    {
        public string apiKey { set; get; }

        public string userId { set; get; }
    }

    /// <summary>
    /// Flat request form used when testing a robot, with lowercase names kept for the wire.
    /// </summary>
    public class RobotTestResponse : RequestViewModelBase
    {
        public string key { set; get; }

        public string info { set; get; }

        public string loc { set; get; }

        public string userid { set; get; }
    }
}
