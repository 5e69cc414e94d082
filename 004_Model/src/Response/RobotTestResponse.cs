/*
 * A flat robot request with key, info, loc and userid. A default serializer writes these lowercase
 * names as spelled.
 */
using Model.Request;

namespace Model.Response
{
    public class RobotTestResponse : RequestViewModelBase
    {
        public string key { get; set; }

        public string info { get; set; }

        public string loc { get; set; }

        public string userid { get; set; }
    }
}
