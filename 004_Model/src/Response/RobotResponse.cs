/*
 * A nested request body for a chat robot. It holds reqType, a perception that carries text, image
 * or location input, and a userInfo with apiKey and userId. The lowercase class and property names
 * are written out exactly as spelled by a default serializer, so renaming any of them changes the
 * data sent.
 */
using Model.Request;

namespace Model.Response
{
    public class RobotResponse: RequestViewModelBase
    {
        public int reqType { get; set; }

        /// <summary>
        /// None of the nested objects is created by default, so unset parts such as inputImage or
        /// selfInfo stay null and must be checked before their members are read.
        /// </summary>
        public perception perception { get; set; }

        public userInfo userInfo { get; set; }
    }

    public class perception
    {
        public inputText inputText { get; set; }

        public inputImage inputImage { get; set; }

        public selfInfo selfInfo { get; set; }
    }

    public class inputText
    {
        public string text { get; set; }
    }

    public class inputImage
    {
        public string url { get; set; }
    }

    public class selfInfo
    {
        public location location { get; set; }
    }

    public class location
    {
        public string city { get; set; }

        public string province { get; set; }

        public string street { get; set; }
    }

    public class userInfo
    {
        public string apiKey { get; set; }

        public string userId { get; set; }
    }
}
